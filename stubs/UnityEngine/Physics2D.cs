// Stand-in for the Unity engine: 2D bodies, box colliders and raycasts, on axis-aligned boxes.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool bounds(out float minX, out float minY, out float maxX, out float maxY)
		{
			minX = minY = maxX = maxY = 0;
			return false;
		}

		internal bool overlaps(Collider2D other)
		{
			if (!bounds(out float ax0, out float ay0, out float ax1, out float ay1) || !other.bounds(out float bx0, out float by0, out float bx1, out float by1)) return false;
			return ax0 < bx1 && bx0 < ax1 && ay0 < by1 && by0 < ay1;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		// The box turned by the object's z rotation and scaled, as the axis-aligned box around it.
		internal override bool bounds(out float minX, out float minY, out float maxX, out float maxY)
		{
			Transform t = transform;
			float w = size.x * Math.Abs(t.localScale.x), h = size.y * Math.Abs(t.localScale.y);
			double angle = t.eulerAngles.z * Math.PI / 180.0;
			float cos = (float)Math.Abs(Math.Cos(angle)), sin = (float)Math.Abs(Math.Sin(angle));
			// The stub widens a turned box to the axis-aligned box around it, so overlaps and
			// raycasts meet it over a larger area than in Unity, which tests the turned box
			// itself.
			float halfW = (w * cos + h * sin) / 2, halfH = (w * sin + h * cos) / 2;
			float cx = t.position.x + center.x, cy = t.position.y + center.y;
			minX = cx - halfW; maxX = cx + halfW; minY = cy - halfH; maxY = cy + halfH;
			return true;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D
	{
		// The nearest box that the ray meets within distance; an origin inside a box meets it at 0, and a zero direction tests the origin alone.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~0)
		{
			RaycastHit2D best = new RaycastHit2D();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			float dx = length > 0 ? direction.x / length : 0, dy = length > 0 ? direction.y / length : 0;
			float reach = length > 0 ? distance : 0;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				// The default mask of ~0 takes in every layer, unlike Unity, whose default leaves
				// out the Ignore Raycast layer.
				if ((layerMask & (1 << go.layer)) == 0) continue;
				Collider2D c = go.GetComponent<Collider2D>();
				if (c == null || !c.bounds(out float x0, out float y0, out float x1, out float y1)) continue;
				float enter = 0, exit = reach;
				if (!slab(origin.x, dx, x0, x1, ref enter, ref exit) || !slab(origin.y, dy, y0, y1, ref enter, ref exit)) continue;
				if (best.collider == null || enter < best.distance)
				{
					best.collider = c;
					best.distance = enter;
				}
			}
			return best;
		}

		static bool slab(float start, float dir, float min, float max, ref float enter, ref float exit)
		{
			if (dir == 0) return start >= min && start <= max;
			float t0 = (min - start) / dir, t1 = (max - start) / dir;
			if (t0 > t1) { float s = t0; t0 = t1; t1 = s; }
			enter = Math.Max(enter, t0);
			exit = Math.Min(exit, t1);
			return enter <= exit;
		}
	}
}
