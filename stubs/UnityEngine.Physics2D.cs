// Stand-in for Unity's 2D physics: axis-aligned boxes (rotation and scale are not applied),
// Physics2D.Linecast, and OnTriggerEnter2D when two boxes start to overlap and one of the two
// objects has a Rigidbody2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		internal Vector2 Min => (Vector2)transform.position + offset - new Vector2(size.x / 2, size.y / 2);
		internal Vector2 Max => (Vector2)transform.position + offset + new Vector2(size.x / 2, size.y / 2);
		internal bool Live => enabled && !destroyed && !gameObject.isPrefab && gameObject.activeInHierarchy;
	}

	public class BoxCollider2D : Collider2D { }

	/// <summary>A box, like BoxCollider2D.</summary>
	public class PolygonCollider2D : Collider2D { }

	/// <summary>A marker: the object takes part in trigger messages.</summary>
	public class Rigidbody2D : Component { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() =>
			Engine.Objects.SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.Live).ToList();

		/// <summary>The hit nearest to start among the boxes that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
		{
			var hit = new RaycastHit2D();
			float best = float.MaxValue;
			// The default layer mask leaves out layer 2 (Ignore Raycast), as in Unity.
			foreach (var c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				float t = Enter(start, end, c.Min, c.Max);
				if (t < best) { best = t; hit.collider = c; }
			}
			return hit;
		}

		// Slab test: the segment's entry parameter in [0, 1], or MaxValue when it misses the box.
		static float Enter(Vector2 a, Vector2 b, Vector2 min, Vector2 max)
		{
			float t0 = 0, t1 = 1;
			float[] p = { a.x, a.y }, d = { b.x - a.x, b.y - a.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (p[i] < lo[i] || p[i] > hi[i]) return float.MaxValue;
					continue;
				}
				float u = (lo[i] - p[i]) / d[i], v = (hi[i] - p[i]) / d[i];
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
			}
			return t0 <= t1 ? t0 : float.MaxValue;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y;
		}

		internal static void Step()
		{
			var all = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var body in all.Where(c => c.gameObject.GetComponent<Rigidbody2D>() != null))
				foreach (var other in all)
					if (other.gameObject != body.gameObject && !now.Contains((other, body)) && Overlap(body, other))
						now.Add((body, other));
			var started = now.Where(p => !touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))).ToList();
			touching = now;
			foreach (var (a, b) in started)
			{
				Trigger(a, b);
				Trigger(b, a);
			}
		}

		static void Trigger(Collider2D self, Collider2D other)
		{
			foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (mb.awoken && !mb.destroyed) Engine.Send(mb, "OnTriggerEnter2D", other);
		}
	}
}
