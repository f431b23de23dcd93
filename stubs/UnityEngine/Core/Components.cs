// Part of the Unity stand-in: the engine's own components, which store what the code sets (no drawing, no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
		/// <summary>
		/// The getter hands back the shared materials[0] itself, while Unity's Renderer.material
		/// makes and returns a copy for this renderer on first use.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
		public Material[] materials { get; set; } = { new Material() };
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}
	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
	}

	public sealed class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public Camera worldCamera { get; set; }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		string m_State;
		/// <summary>
		/// Play only records the state name, and the three-argument form ignores layer and
		/// normalizedTime; no state ever runs, unlike in Unity's Animator.
		/// </summary>
		public void Play(string stateName) { m_State = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public void SetInteger(string name, int value) { m_Parameters[name] = value; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause, since no playback time passes in this stub; in
		/// Unity it turns false once a clip that does not loop has ended.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
	}

	public sealed class ParticleSystem : Component
	{
		MainModule m_Main;
		public bool isPlaying { get; private set; }
		public MainModule main { get { return m_Main ?? (m_Main = new MainModule()); } }
		public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = true; }
		public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = false; }

		// In Unity a struct that writes through to its system; a class here, which does the same.
		public sealed class MainModule
		{
			public MinMaxGradient startColor { get; set; } = new MinMaxGradient(Color.white);
			public bool playOnAwake { get; set; } = true;
			}
		public struct MinMaxGradient
		{
			public Color color;
			public MinMaxGradient(Color color) { this.color = color; }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
		}
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
	}

	[Serializable]
	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time)); }

		// Cubic Hermite between neighbouring keys with their tangents; clamped outside the keys.
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				Keyframe a = keys[i], b = keys[i + 1];
				if (time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
				return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}

	[Serializable]
	public struct GradientColorKey
	{
		public Color color;
		public float time;
	}

	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey { color = Color.white, time = 0f }, new GradientColorKey { color = Color.white, time = 1f } };

		// Linear blend between neighbouring keys.
		public Color Evaluate(float time)
		{
			GradientColorKey[] k = colorKeys;
			if (k == null || k.Length == 0) return Color.white;
			if (time <= k[0].time) return k[0].color;
			for (int i = 0; i < k.Length - 1; i++)
				if (time <= k[i + 1].time)
				{
					float span = k[i + 1].time - k[i].time;
					return Color.Lerp(k[i].color, k[i + 1].color, span > 0f ? (time - k[i].time) / span : 1f);
				}
			return k[k.Length - 1].color;
		}
	}

	[Serializable]
	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector4 tangent;
		public Color32 color;
		public Vector4 uv0, uv1;
	}
}
