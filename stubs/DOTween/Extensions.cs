// DOTween replacement (DG.Tweening): the settings, control and shortcut extension methods the scripts call.
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			if (t != null) { t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops; t.loopType = loopType; }
			return t;
		}
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) => s?.Add(s.duration, t);
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s?.Add(atPosition, t);
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);
		public static void Complete(this Tween t) { if (t != null && t.active && t.parent == null && t.loops > 0) t.Goto(t.FullDuration); }
		public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
		public static T Play<T>(this T t) where T : Tween { if (t != null) t.playing = true; return t; }
		public static bool IsActive(this Tween t) => t != null && t.active;
		public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing;
		// Yielded by a coroutine: resumes once the tween is complete or killed.
		public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitUntil(() => t == null || !t.active || t.complete);
	}

	public static class ShortcutExtensions
	{
		// A tween of one axis: the other axes keep whatever they hold each frame.
		internal static Tweener Float(Transform t, DOGetter<float> get, DOSetter<float> set, float end, float duration, bool snapping)
			=> new Tweener<float>(get, set, end, duration, Lerp.F(snapping), t);

		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
			=> new Tweener<Vector3>(() => t.position, v => t.position = v, endValue, duration, Lerp.V3(snapping), t);
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
			=> new Tweener<Vector3>(() => t.localPosition, v => t.localPosition = v, endValue, duration, Lerp.V3(snapping), t);
		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
			=> Float(t, () => t.localPosition.x, v => { Vector3 p = t.localPosition; p.x = v; t.localPosition = p; }, endValue, duration, snapping);
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
			=> Float(t, () => t.localPosition.y, v => { Vector3 p = t.localPosition; p.y = v; t.localPosition = p; }, endValue, duration, snapping);
		public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false)
			=> Float(t, () => t.localPosition.z, v => { Vector3 p = t.localPosition; p.z = v; t.localPosition = p; }, endValue, duration, snapping);

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
			=> new Tweener<Vector3>(() => t.localScale, v => t.localScale = v, endValue, duration, Lerp.V3(false), t);
		public static Tweener DOScale(this Transform t, float endValue, float duration)
			=> t.DOScale(new Vector3(endValue, endValue, endValue), duration);
		public static Tweener DOScaleY(this Transform t, float endValue, float duration)
			=> Float(t, () => t.localScale.y, v => { Vector3 s = t.localScale; s.y = v; t.localScale = s; }, endValue, duration, false);

		/// <summary>
		/// The mode argument is ignored in this stub, which lerps the Euler angles as given.
		/// DOTween honours RotateMode, so that FastBeyond360, for example, turns the full way past
		/// 360 degrees. DOLocalRotate below ignores its mode the same way.
		/// </summary>
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> new Tweener<Vector3>(() => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v), endValue, duration, Lerp.Euler, t);
		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> new Tweener<Vector3>(() => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), endValue, duration, Lerp.Euler, t);
		public static Tweener DORotateQuaternion(this Transform t, Quaternion endValue, float duration)
			=> new Tweener<Quaternion>(() => t.rotation, v => t.rotation = v, endValue, duration, Quaternion.Lerp, t);

		// Kills the tweens whose target (or id) is this component; returns how many.
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
	}

	public static class ShortcutExtensions46
	{
		public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
			=> new Tweener<Vector2>(() => t.anchoredPosition, v => t.anchoredPosition = v, endValue, duration, Lerp.V2(snapping), t);
		public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
			=> ShortcutExtensions.Float(t, () => t.anchoredPosition.x, v => { Vector2 p = t.anchoredPosition; p.x = v; t.anchoredPosition = p; }, endValue, duration, snapping);
		public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
			=> ShortcutExtensions.Float(t, () => t.anchoredPosition.y, v => { Vector2 p = t.anchoredPosition; p.y = v; t.anchoredPosition = p; }, endValue, duration, snapping);
		public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
			=> new Tweener<Vector2>(() => t.sizeDelta, v => t.sizeDelta = v, endValue, duration, Lerp.V2(snapping), t);
		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
			=> new Tweener<Color>(() => target.color, v => target.color = v, endValue, duration, Lerp.C, target);
	}
}
