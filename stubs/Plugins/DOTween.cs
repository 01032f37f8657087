// Stand-in for DOTween (DG.Tweening): tweens and sequences that move transforms over time on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Only four eases exist in this stub; DOTween offers many more, such as InQuad or InOutSine.
	/// </summary>
	public enum Ease
	{
		Linear,
		OutQuad,
		OutCubic,
		OutBack
	}

	/// <summary>
	/// This stub has no Incremental loop type, unlike DOTween.
	/// </summary>
	public enum LoopType
	{
		Restart,
		Yoyo
	}

	/// <summary>
	/// This stub lacks DOTween's WorldAxisAdd and LocalAxisAdd modes.
	/// </summary>
	public enum RotateMode
	{
		Fast,
		FastBeyond360
	}

	public abstract class Tween
	{
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool speedBased;
		internal TweenCallback onComplete;
		internal bool playing = true;
		internal bool done;
		internal bool started;
		internal bool nested;
		float position;

		internal Tween()
		{
			DOTween.Add(this);
		}

		public void Play()
		{
			if (!done)
			{
				playing = true;
			}
		}

		public void Pause()
		{
			playing = false;
		}

		public void Kill(bool complete = false)
		{
			if (done)
			{
				return;
			}
			if (complete)
			{
				Finish();
				return;
			}
			done = true;
			playing = false;
			DOTween.Remove(this);
		}

		public bool IsPlaying()
		{
			return playing && !done;
		}

		// Loops and delay included; an endless tween inside a sequence plays once.
		internal float FullDuration
		{
			get { return delay + duration * (loops < 0 ? 1 : loops); }
		}

		internal void EnsureStarted()
		{
			if (!started)
			{
				started = true;
				Startup();
			}
		}

		// Called by the runner each frame with the scaled frame time.
		internal void Advance(float dt)
		{
			if (!playing || done)
			{
				return;
			}
			position += dt;
			if (position < delay)
			{
				return;
			}
			EnsureStarted();
			float p = position - delay;
			if (loops >= 0 && p >= duration * loops)
			{
				Finish();
				return;
			}
			Goto(p);
		}

		void Finish()
		{
			EnsureStarted();
			Goto(duration * (loops < 0 ? 1 : loops));
			done = true;
			playing = false;
			DOTween.Remove(this);
			if (onComplete != null)
			{
				onComplete();
			}
		}

		// Shows the tween p seconds after its delay, loops included.
		internal void Goto(float p)
		{
			EnsureStarted();
			if (duration <= 0f)
			{
				Render(1f);
				return;
			}
			int loop = (int)(p / duration);
			float t = (p - loop * duration) / duration;
			if (loops >= 0 && loop >= loops)
			{
				loop = loops - 1;
				t = 1f;
			}
			bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
			Render(back ? 1f - t : t);
		}

		internal virtual bool IsTargetDead()
		{
			return false;
		}

		protected virtual void Startup()
		{
		}

		protected abstract void Render(float t);

		internal static float Evaluate(Ease ease, float t)
		{
			float u = 1f - t;
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutCubic:
					return 1f - u * u * u;
				case Ease.OutBack:
					{
						const float s = 1.70158f;
						float v = t - 1f;
						return 1f + (s + 1f) * v * v * v + s * v * v;
					}
				default:
					return 1f - u * u;
			}
		}
	}

	// A tween of one Vector3 value of a target (position, scale or euler angles), on the axes it names.
	public class Tweener : Tween
	{
		internal UnityEngine.Object target;
		internal Func<Vector3> getter;
		internal Action<Vector3> setter;
		internal Vector3 startValue;
		internal Vector3 endValue;
		internal bool startSet;
		internal bool x = true;
		internal bool y = true;
		internal bool z = true;
		internal bool shortestRotation;
		internal Func<Vector3, Vector3, float, Vector3> evaluate;

		internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
		}

		/// <summary>
		/// This stub does not rewind the tween, unlike DOTween, which rewinds it to the new start.
		/// If the tween has already started, the new start is used from the next frame it renders.
		/// </summary>
		public Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
		{
			startValue = (Vector3)newStartValue;
			startSet = true;
			if (newDuration > 0f)
			{
				duration = newDuration;
			}
			return this;
		}

		internal override bool IsTargetDead()
		{
			return target == null;
		}

		protected override void Startup()
		{
			if (!startSet)
			{
				startValue = getter();
			}
			if (shortestRotation)
			{
				endValue = new Vector3(Near(startValue.x, endValue.x), Near(startValue.y, endValue.y), Near(startValue.z, endValue.z));
			}
			if (speedBased)
			{
				Vector3 d = endValue - startValue;
				float dist = Mathf.Sqrt((x ? d.x * d.x : 0f) + (y ? d.y * d.y : 0f) + (z ? d.z * d.z : 0f));
				duration = duration > 0f ? dist / duration : 0f;
			}
		}

		static float Near(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f)
			{
				d -= 360f;
			}
			else if (d < -180f)
			{
				d += 360f;
			}
			return from + d;
		}

		protected override void Render(float t)
		{
			float e = Evaluate(ease, t);
			Vector3 v = evaluate != null ? evaluate(startValue, endValue, e) : startValue + (endValue - startValue) * e;
			Vector3 cur = getter();
			setter(new Vector3(x ? v.x : cur.x, y ? v.y : cur.y, z ? v.z : cur.z));
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float at;
			public Tween tween;
			public bool completed;
		}

		readonly List<Item> items = new List<Item>();
		float lastAppendAt;
		float lastTime;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		public Sequence Append(Tween t)
		{
			lastAppendAt = duration;
			return Insert(duration, t);
		}

		public Sequence Join(Tween t)
		{
			return Insert(lastAppendAt, t);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			if (t == null)
			{
				return this;
			}
			DOTween.Remove(t);
			t.nested = true;
			Item item = new Item();
			item.at = atPosition;
			item.tween = t;
			items.Add(item);
			duration = Mathf.Max(duration, atPosition + t.FullDuration);
			return this;
		}

		internal override bool IsTargetDead()
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].tween.IsTargetDead())
				{
					return true;
				}
			}
			return false;
		}

		protected override void Render(float t)
		{
			float time = Evaluate(ease, t) * duration;
			if (time < lastTime)
			{
				for (int i = 0; i < items.Count; i++)
				{
					items[i].completed = false;
				}
			}
			lastTime = time;
			// Not yet reached: back to their start, last first, so earlier parts win.
			for (int i = items.Count - 1; i >= 0; i--)
			{
				Item item = items[i];
				if (time - item.at < item.tween.delay && item.tween.started)
				{
					item.tween.Goto(0f);
				}
			}
			for (int i = 0; i < items.Count; i++)
			{
				Item item = items[i];
				Tween tw = item.tween;
				float local = time - item.at;
				if (local < tw.delay)
				{
					continue;
				}
				float full = tw.FullDuration;
				tw.Goto(Mathf.Min(local, full) - tw.delay);
				if (local >= full && !item.completed)
				{
					item.completed = true;
					if (tw.onComplete != null)
					{
						tw.onComplete();
					}
				}
			}
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> s_Active = new List<Tween>();
		static DOTweenRunner s_Runner;

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		internal static void Add(Tween t)
		{
			s_Active.Add(t);
			if (s_Runner == null)
			{
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<DOTweenRunner>();
			}
		}

		internal static void Remove(Tween t)
		{
			s_Active.Remove(t);
		}

		internal static void Update(float dt)
		{
			Tween[] list = s_Active.ToArray();
			for (int i = 0; i < list.Length; i++)
			{
				Tween t = list[i];
				if (t.done)
				{
					continue;
				}
				if (t.IsTargetDead())
				{
					t.Kill();
					continue;
				}
				t.Advance(dt);
			}
		}
	}

	// Hidden runner that steps the live tweens once per frame.
	public sealed class DOTweenRunner : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loopType = loopType;
			return t.SetLoops(loops);
		}

		public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween
		{
			t.speedBased = isSpeedBased;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener LocalMove(Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		static Tweener LocalScale(Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		static float Shake(float strength, float t)
		{
			return t >= 1f ? 0f : UnityEngine.Random.Range(-strength, strength) * (1f - t);
		}

		/// <summary>
		/// snapping is ignored here and in the other shortcuts; in DOTween, true rounds every value
		/// to a whole number.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return LocalMove(target, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			Tweener t = LocalMove(target, new Vector3(endValue, 0f, 0f), duration);
			t.y = false;
			t.z = false;
			return t;
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			Tweener t = LocalMove(target, new Vector3(0f, endValue, 0f), duration);
			t.x = false;
			t.z = false;
			return t;
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return LocalScale(target, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return LocalScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			Tweener t = LocalScale(target, new Vector3(0f, endValue, 0f), duration);
			t.x = false;
			t.z = false;
			return t;
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener t = new Tweener(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration);
			t.shortestRotation = mode == RotateMode.Fast;
			return t;
		}

		// Jumps numJumps times (arcs of jumpPower on y) while moving to endValue.
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Tweener t = LocalMove(target, endValue, duration);
			t.ease = Ease.Linear;
			int jumps = Mathf.Max(1, numJumps);
			t.evaluate = (s, e, k) =>
			{
				float f = k >= 1f ? 0f : (k * jumps) % 1f;
				Vector3 v = s + (e - s) * k;
				v.y += jumpPower * 4f * f * (1f - f);
				return v;
			};
			return DOTween.Sequence().Append(t);
		}

		// Random offsets on x and y that fade out; back to the start at the end.
		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
		{
			Tweener t = LocalMove(target, Vector3.zero, duration);
			t.ease = Ease.Linear;
			t.evaluate = (s, e, k) => new Vector3(s.x + Shake(strength, k), s.y + Shake(strength, k), s.z);
			return t;
		}

		/// <summary>
		/// vibrato and randomness are ignored here too, with fresh random angles drawn every frame.
		/// </summary>
		public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f)
		{
			Tweener t = new Tweener(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), Vector3.zero, duration);
			t.ease = Ease.Linear;
			t.evaluate = (s, e, k) => new Vector3(s.x + Shake(strength, k), s.y + Shake(strength, k), s.z + Shake(strength, k));
			return t;
		}
	}
}
