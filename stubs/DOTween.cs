// Stand-in for the DOTween plug-in: tweens of transforms in scaled time, with linear easing for
// every Ease. OnComplete replaces the earlier callback, as in DOTween; the control calls accept a
// null tween, as DOTween's extension methods do. DOTweenAnimation holds no animation here (that
// is editor data) and changes nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InOutBack }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }
	public delegate void TweenCallback();

	public class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal int loops = 1, doneLoops;
		internal LoopType loopType;
		internal bool autoKill = true, paused, complete, killed, started;
		internal TweenCallback onComplete;
		internal Action startup;
		internal Action<float> apply;
	}

	public class Tweener : Tween { }

	public sealed class TweenWait : YieldInstruction
	{
		readonly Tween tween;
		internal TweenWait(Tween tween) { this.tween = tween; }
		internal bool Finished() => tween == null || tween.complete || tween.killed;
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		internal static Tweener Add(object target, float duration, Action startup, Action<float> apply)
		{
			var t = new Tweener { target = target, duration = duration, startup = startup, apply = apply };
			tweens.Add(t);
			return t;
		}

		public static int KillAll(bool complete = false)
		{
			var all = tweens.ToList();
			foreach (var t in all) t.Kill(complete);
			return all.Count;
		}

		public static int Kill(object target, bool complete = false)
		{
			var hit = tweens.Where(t => ReferenceEquals(t.target, target)).ToList();
			foreach (var t in hit) t.Kill(complete);
			return hit.Count;
		}

		internal static void Step(float dt)
		{
			foreach (var t in tweens.ToList())
			{
				if (t.killed) continue;
				if (t.target is UnityEngine.Object o && o == null) { t.killed = true; continue; }
				if (t.paused || t.complete) continue;
				float run = dt;
				if (t.delay > 0)
				{
					t.delay -= dt;
					if (t.delay > 0) continue;
					run = -t.delay;
					t.delay = 0;
				}
				if (!t.started) { t.started = true; t.startup(); }
				t.elapsed += run;
				while (t.elapsed + 1e-6f >= t.duration && !t.complete)
				{
					t.doneLoops++;
					if (t.loops >= 0 && t.doneLoops >= t.loops) Finish(t);
					else if (t.duration <= 0) break;
					else t.elapsed -= t.duration;
				}
				if (!t.complete) t.apply(Progress(t, Math.Min(1f, t.duration <= 0 ? 1f : t.elapsed / t.duration)));
			}
			tweens.RemoveAll(t => t.killed);
		}

		// A Yoyo loop of odd number runs backwards.
		static float Progress(Tween t, float p) => t.loopType == LoopType.Yoyo && t.doneLoops % 2 == 1 ? 1 - p : p;

		internal static void Finish(Tween t)
		{
			t.complete = true;
			if (!t.started) { t.started = true; t.startup(); }
			t.apply(t.loopType == LoopType.Yoyo && t.doneLoops % 2 == 0 && t.doneLoops > 0 ? 0f : 1f);
			if (t.autoKill) t.killed = true;
			var callback = t.onComplete;
			if (callback != null) Engine.Guard(() => { callback(); return null; });
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
		public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) t.loops = loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null) { t.loops = loops; t.loopType = loopType; }
			return t;
		}
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
		/// <summary>Replaces the callback set before.</summary>
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
	}

	public static class TweenExtensions
	{
		public static bool IsPlaying(this Tween t) => t != null && !t.killed && !t.paused && !t.complete;
		public static T Pause<T>(this T t) where T : Tween { if (t != null) t.paused = true; return t; }
		public static T Play<T>(this T t) where T : Tween { if (t != null) t.paused = false; return t; }
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.killed) return;
			if (complete && !t.complete) { t.autoKill = true; DOTween.Finish(t); }
			t.killed = true;
		}
		public static YieldInstruction WaitForCompletion(this Tween t) => new TweenWait(t);
	}

	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float p) => a + (b - a) * p;

		static Tweener Axis(Transform tr, float to, float duration, bool local, int axis)
		{
			float from = 0;
			Vector3 Get() => local ? tr.localPosition : tr.position;
			return DOTween.Add(tr, duration, () => from = axis == 0 ? Get().x : Get().y, p =>
			{
				var v = Get();
				if (axis == 0) v.x = Lerp(from, to, p); else v.y = Lerp(from, to, p);
				if (local) tr.localPosition = v; else tr.position = v;
			});
		}

		/// <summary>
		/// snapping is ignored in this stub, unlike DOTween, which rounds the moved coordinate to
		/// whole numbers when it is true.
		/// </summary>
		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, endValue, duration, false, 0);
		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, endValue, duration, false, 1);
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, endValue, duration, true, 0);
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, endValue, duration, true, 1);

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			var from = Vector3.zero;
			return DOTween.Add(target, duration, () => from = target.localScale,
				p => target.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), p));
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			float from = 0;
			return DOTween.Add(target, duration, () => from = target.localScale.x, p =>
			{
				var s = target.localScale;
				s.x = Lerp(from, endValue, p);
				target.localScale = s;
			});
		}

		/// <summary>
		/// RotateMode.Fast is not honoured here: each Euler angle is lerped straight, so a turn
		/// from 350 to 10 degrees goes back through 180, while DOTween's Fast mode takes the short
		/// 20-degree way.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			var from = Vector3.zero;
			return DOTween.Add(target, duration, () => from = target.localEulerAngles,
				p => target.localEulerAngles = Vector3.Lerp(from, endValue, p));
		}

		/// <summary>Shakes around the start position and ends back on it.</summary>
		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			var from = Vector3.zero;
			// elasticity and snapping are ignored here, while in DOTween elasticity sets how far
			// the shake swings back past the start position.
			return DOTween.Add(target, duration, () => from = target.localPosition,
				p => target.localPosition = from + punch * (float)(Math.Sin(p * Math.PI * vibrato) * (1 - p)));
		}
	}

	public class DOTweenAnimation : MonoBehaviour
	{
		public void DORestart(bool fromHere = false) { }
		public void DORestartById(string id) { }
	}
}
