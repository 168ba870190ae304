// Stand-in for DOTween (DG.Tweening): the Transform tweens the project calls, run by the frame loop on scaled time.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static System.Random rnd = new System.Random(1);
		static ShortcutExtensions() { EngineHost.resetting += () => rnd = new System.Random(1); }

		public static void DOScale(this Transform t, Vector3 endValue, float duration)
		{
			if (t == null) return; // as DOTween's safe mode: a tween without a target is dropped
			Vector3 from = t.localScale, last = from;
			Run(t, duration, k => { Vector3 v = from + (endValue - from) * k; t.localScale += v - last; last = v; if (k >= 1) t.localScale = Snap(t.localScale, endValue); });
		}

		public static void DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
		{
			Shake(t, duration, strength, fadeOut, false);
		}

		public static void DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true)
		{
			Shake(t, duration, strength, fadeOut, true);
		}

		// Each frame swaps the last random offset for a new one; at the end the offset is taken away (back to the start).
		static void Shake(Transform t, float duration, float strength, bool fadeOut, bool scale)
		{
			if (t == null) return;
			Vector3 start = scale ? t.localScale : t.localPosition, off = Vector3.zero;
			Run(t, duration, k =>
			{
				float s = k >= 1 ? 0 : strength * (fadeOut ? 1 - k : 1);
				Vector3 n = new Vector3(R() * s, R() * s, scale ? R() * s : 0);
				Vector3 v = (scale ? t.localScale : t.localPosition) + n - off;
				off = n;
				if (k >= 1) v = Snap(v, start);
				if (scale) t.localScale = v; else t.localPosition = v;
			});
		}

		static float R() { return (float)(rnd.NextDouble() * 2 - 1); }

		// Float round-off must not leave a tween a hair away from where it should end.
		static Vector3 Snap(Vector3 v, Vector3 target)
		{
			return new Vector3(Math.Abs(v.x - target.x) < 1e-4f ? target.x : v.x, Math.Abs(v.y - target.y) < 1e-4f ? target.y : v.y, Math.Abs(v.z - target.z) < 1e-4f ? target.z : v.z);
		}

		// Calls step with progress 0..1 once a frame until done; stops when the transform's object is destroyed.
		static void Run(Transform t, float duration, Action<float> step)
		{
			float elapsed = 0;
			EngineHost.AddTicker(() =>
			{
				if (t == null) return false;
				elapsed += Time.deltaTime;
				float k = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
				step(k);
				return k < 1;
			});
		}
	}
}
