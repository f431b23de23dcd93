// Part of the Unity stand-in: the engine's own components, which store what the code sets (no drawing, no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get; set; } = { new Material() };
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public float depth { get; set; }
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p + new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p - new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); }
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public sealed class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public Camera worldCamera { get; set; }
		public RenderMode renderMode { get; set; }
		public bool overrideSorting { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public string stateName { get; private set; }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { this.stateName = stateName; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetInteger(string name, int value) { m_Parameters[name] = value; }
		public int GetInteger(string name) { return m_Parameters.TryGetValue(name, out object v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { m_Parameters[name] = value; }
		public void SetTrigger(string name) { m_Parameters[name] = true; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
	}

	public sealed class ParticleSystem : Component
	{
		MainModule m_Main;
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }
		public MainModule main { get { return m_Main ?? (m_Main = new MainModule()); } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = false; }
		public void Clear() { }
		public void Simulate(float t) { }

		// In Unity a struct that writes through to its system; a class here, which does the same.
		public sealed class MainModule
		{
			public MinMaxGradient startColor { get; set; } = new MinMaxGradient(Color.white);
			public bool playOnAwake { get; set; } = true;
			public bool loop { get; set; } = true;
			public float duration { get; set; } = 5f;
			public float simulationSpeed { get; set; } = 1f;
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
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time)); }
		public int length { get { return keys.Length; } }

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
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float s = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
		}
	}

	[Serializable]
	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}
	[Serializable]
	public struct GradientAlphaKey
	{
		public float alpha, time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }

		// Linear blend between neighbouring keys, colour and alpha apart.
		public Color Evaluate(float time)
		{
			Color c = Blend(colorKeys, k => k.time, k => k.color, time);
			float a = Blend(alphaKeys, k => k.time, k => new Color(k.alpha, 0f, 0f, 0f), time).r;
			return new Color(c.r, c.g, c.b, a);
		}
		static Color Blend<K>(K[] keys, Func<K, float> at, Func<K, Color> val, float t)
		{
			if (keys == null || keys.Length == 0) return Color.white;
			if (t <= at(keys[0])) return val(keys[0]);
			for (int i = 0; i < keys.Length - 1; i++)
				if (t <= at(keys[i + 1]))
				{
					float span = at(keys[i + 1]) - at(keys[i]);
					return Color.Lerp(val(keys[i]), val(keys[i + 1]), span > 0f ? (t - at(keys[i])) / span : 1f);
				}
			return val(keys[keys.Length - 1]);
		}
	}

	[Serializable]
	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector4 tangent;
		public Color32 color;
		public Vector4 uv0, uv1, uv2, uv3;
		public static UIVertex simpleVert { get { return new UIVertex { color = new Color32(255, 255, 255, 255), normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f) }; } }
	}
}
