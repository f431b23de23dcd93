// DOTween replacement (DG.Tweening): Tween, Tweener and Sequence, with delay, ease, loops and callbacks.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public abstract class Tween
	{
		public object id;
		public float timeScale = 1f;
		internal object target;
		internal float duration, delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onStart, onComplete, onKill;
		internal Sequence parent;
		internal bool active = true, playing = true, started, complete;
		internal double elapsed;

		internal Tween() { DOTween.Add(this); }

		internal bool TargetGone => target is UnityEngine.Object o && o == null;
		internal float FullDuration => delay + duration * Math.Max(loops, 1);

		internal virtual void Startup() { }
		internal abstract void Apply(float position, int loop);

		// Puts the tween at `time` seconds after its start, delay included: starts it once past the delay,
		// applies the position within the current loop (yoyo loops run backwards every other time) and completes it.
		internal void Goto(double time)
		{
			elapsed = time;
			if (time < delay) return;
			if (!started) { started = true; Startup(); DOTween.Fire(onStart); }
			double t = time - delay;
			bool done = loops > 0 && t >= (double)duration * loops - 1e-6;
			int loop = done ? loops - 1 : duration > 0f ? (int)(t / duration) : 0;
			float pos = done ? duration : duration > 0f ? (float)(t - loop * (double)duration) : 0f;
			if (loopType == LoopType.Yoyo && loop % 2 == 1) pos = duration - pos;
			Apply(pos, loop);
			if (!done || complete) return;
			complete = true;
			DOTween.Fire(onComplete);
			if (parent == null) Kill();
		}

		internal void Kill(bool complete)
		{
			if (!active || parent != null) return;
			if (complete && loops > 0) Goto(FullDuration);
			Kill();
		}

		internal void Kill()
		{
			if (!active) return;
			Deactivate();
			DOTween.Remove(this);
			DOTween.Fire(onKill);
		}

		internal virtual void Deactivate() => active = false;
	}

	public abstract class Tweener : Tween { }

	// A value tween: reads its start from the getter when it starts, then sets start..end through the ease.
	sealed class Tweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		T start, end;

		internal Tweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, object target = null)
		{
			this.getter = getter; this.setter = setter; this.lerp = lerp; this.target = target;
			end = endValue;
			this.duration = Math.Max(duration, 0f);
		}

		internal override void Startup() => start = getter();

		internal override void Apply(float position, int loop)
		{
			if (TargetGone) return;
			float k = duration > 0f ? Lerp.Eval(ease, position / duration) : 1f;
			setter(k == 1f ? end : k == 0f ? start : lerp(start, end, k));
		}
	}

	// Tweens placed on a timeline (Append after the last, Insert at a time); each one starts when the time reaches it.
	public sealed class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		int lastLoop;

		internal Sequence() { }

		internal Sequence Add(float at, Tween t)
		{
			if (t == null || t.parent != null || !t.active) return this;
			DOTween.Remove(t);
			t.parent = this;
			int i = items.FindIndex(p => p.Key > at);
			items.Insert(i < 0 ? items.Count : i, new KeyValuePair<float, Tween>(at, t));
			duration = Math.Max(duration, at + t.FullDuration);
			return this;
		}

		internal override void Apply(float position, int loop)
		{
			if (loop != lastLoop)
			{
				lastLoop = loop;
				foreach (var p in items) { p.Value.elapsed = 0; p.Value.complete = false; }
			}
			foreach (var p in items)
				if (p.Value.active && !p.Value.complete && position >= p.Key) p.Value.Goto(position - p.Key);
		}

		internal override void Deactivate()
		{
			foreach (var p in items) p.Value.Deactivate();
			active = false;
		}
	}
}
