// Stands in for DOTween (DG.Tweening): the Transform shortcut the game calls, with tweens that run over the engine's frames, apply their end value and call OnComplete.
using System;
using StandIn;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// A tween runs on scaled time from the frame after it is made: it moves its
	/// value from the start to the end over its duration, then sets the end value and calls OnComplete.
	/// Its value follows DOTween's default ease (OutQuad). It stops without completing when its
	/// target is destroyed.
	/// </summary>
	public abstract class Tween
	{
		internal float duration;
		internal float elapsed;
		internal TweenCallback onComplete;
		internal bool killed;

		internal Tween(float duration)
		{
			this.duration = duration;
			VendorRunner.Tick(Step);
		}

		/// <summary>Applies the value at progress t (0..1, eased). Returns false when the target is gone.</summary>
		internal abstract bool Apply(float t);

		bool Step()
		{
			if (killed) return false;
			elapsed += Time.deltaTime;
			float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
			if (!Apply(t * (2f - t)))
			{
				killed = true;
				return false;
			}
			if (t < 1f) return true;
			killed = true;
			if (onComplete != null) onComplete();
			return false;
		}
	}

	public abstract class Tweener : Tween
	{
		internal Tweener(float duration) : base(duration) { }
	}

	/// <summary>Tweens one float of a target; the start value is read when the tween starts moving.</summary>
	internal sealed class FloatTweener : Tweener
	{
		readonly Func<bool> alive;
		readonly Func<float> getter;
		readonly Action<float> setter;
		readonly float endValue;
		readonly bool snapping;
		bool started;
		float startValue;

		internal FloatTweener(Func<bool> alive, Func<float> getter, Action<float> setter, float endValue, float duration, bool snapping) : base(duration)
		{
			this.alive = alive;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.snapping = snapping;
		}

		internal override bool Apply(float t)
		{
			if (!alive()) return false;
			if (!started)
			{
				started = true;
				startValue = getter();
			}
			float v = startValue + (endValue - startValue) * t;
			if (snapping) v = Mathf.Round(v);
			setter(v);
			return true;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

	}

	public static class ShortcutExtensions
	{
		/// <summary>Moves the transform's local X to endValue over duration seconds; snapping rounds to whole units.</summary>
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new FloatTweener(
				() => target != null,
				() => target.localPosition.x,
				x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; },
				endValue, duration, snapping);
		}
	}
}
