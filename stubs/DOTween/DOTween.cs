// DOTween replacement (DG.Tweening): the DOTween entry points; tweens advance once a frame on the Unity stand-in's Engine.Tick.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, InQuad, OutQuad, InCubic, OutCubic, InOutCubic, OutBack, InExpo, OutQuint }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.Tick += Update;
			Engine.Resetting += () => { foreach (Tween t in tweens) t.Deactivate(); tweens.Clear(); };
		}

		internal static void Add(Tween t) => tweens.Add(t);
		internal static void Remove(Tween t) => tweens.Remove(t);

		// One frame: every playing top-level tween moves on by the frame's time; a tween whose target is destroyed is killed first.
		// As the library's safe mode: a tween whose setter throws is killed, and the error is logged as a warning.
		static void Update()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !t.playing || t.parent != null) continue;
				if (t.TargetGone) { t.Kill(); continue; }
				try { t.Goto(t.elapsed + dt * t.timeScale); }
				catch (Exception e) { Debug.LogWarning("DOTween: the tween was killed, its target or field is missing (" + e.Message + ")"); t.Kill(); }
			}
		}

		// An error inside a callback is taken care of as the library's safe mode does: logged as a warning.
		internal static void Fire(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was taken care of (" + e.Message + ")"); }
		}

		// Kills the tweens whose id or target is targetOrId (or the tween itself, as callers pass one); returns how many.
		public static int Kill(object targetOrId, bool complete = false)
		{
			if (targetOrId == null) return 0;
			int n = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || t.parent != null) continue;
				if (ReferenceEquals(t, targetOrId) || ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId)) { t.Kill(complete); n++; }
			}
			return n;
		}

		public static Sequence Sequence() => new Sequence();

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
			=> new Tweener<float>(() => startValue, setter, endValue, duration, Lerp.F(false));
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> new Tweener<float>(getter, setter, endValue, duration, Lerp.F(false));
		public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
			=> new Tweener<long>(getter, setter, endValue, duration, (a, b, k) => (long)Math.Round(a + (b - a) * (double)k));
		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
			=> new Tweener<Vector2>(getter, setter, endValue, duration, Lerp.V2(false));

		// Tweens only the alpha of a colour; the other channels stay as the getter gives them each frame.
		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
			=> new Tweener<float>(() => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, endValue, duration, Lerp.F(false));
	}

	// Interpolations of the tweened value types; `snap` rounds to whole numbers (the shortcuts' snapping).
	static class Lerp
	{
		static float R(float v, bool snap) => snap ? (float)Math.Round(v) : v;
		public static Func<float, float, float, float> F(bool snap) => (a, b, k) => R(a + (b - a) * k, snap);
		public static Func<Vector2, Vector2, float, Vector2> V2(bool snap)
			=> (a, b, k) => new Vector2(R(a.x + (b.x - a.x) * k, snap), R(a.y + (b.y - a.y) * k, snap));
		public static Func<Vector3, Vector3, float, Vector3> V3(bool snap)
			=> (a, b, k) => new Vector3(R(a.x + (b.x - a.x) * k, snap), R(a.y + (b.y - a.y) * k, snap), R(a.z + (b.z - a.z) * k, snap));
		public static Color C(Color a, Color b, float k)
			=> new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k);

		// RotateMode.Fast: each euler angle turns the short way (at most 180 degrees).
		public static Vector3 Euler(Vector3 a, Vector3 b, float k)
			=> new Vector3(a.x + Delta(a.x, b.x) * k, a.y + Delta(a.y, b.y) * k, a.z + Delta(a.z, b.z) * k);
		static float Delta(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		// The ease formulas: time fraction 0..1 to value fraction (OutBack overshoots).
		public static float Eval(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return t * (2f - t);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: t -= 1f; return t * t * t + 1f;
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
				case Ease.OutBack: t -= 1f; return t * t * (2.70158f * t + 1.70158f) + 1f;
				case Ease.InExpo: return t == 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
				case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
				default: return t;
			}
		}
	}
}
