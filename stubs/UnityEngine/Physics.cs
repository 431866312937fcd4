// Stand-in for the game engine (Unity): plain box physics. Bodies move by their velocity (and
// gravity); boxes that start to overlap send OnTriggerEnter, or OnCollisionEnter and stop the body.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 point;
		/// <summary>Points from the other collider towards this one.</summary>
		public Vector3 normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<long> _touching = new HashSet<long>();
		static readonly Dictionary<Rigidbody, Vector3> _moved = new Dictionary<Rigidbody, Vector3>();
		const float _contactSlack = 0.01f;

		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); _touching.Clear(); }

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.LiveComponents())
				if (c is Collider && c.enabled) list.Add((Collider)c);
			return list;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
				if ((c.bounds.ClosestPoint(position) - position).magnitude <= radius) found.Add(c);
			return found.ToArray();
		}

		internal static void Step()
		{
			_moved.Clear();
			foreach (Component c in Engine.LiveComponents())
			{
				Rigidbody body = c as Rigidbody;
				if (body == null) continue;
				if (body.useGravity) body.velocity += gravity * Time.deltaTime;
				_moved[body] = body.velocity * Time.deltaTime;
				body.transform.position += _moved[body];
			}

			List<Collider> colliders = Colliders();
			HashSet<long> touching = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || !a.enabled || !b.enabled) continue;
					Rigidbody ra = a.rigidbody, rb = b.rigidbody;
					if (ra == null && rb == null) continue;
					if (a.transform.root == b.transform.root) continue;
					Bounds ba = a.bounds, near = b.bounds;
					near.size += Vector3.one * _contactSlack;
					long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
					bool overlap = ba.Intersects(b.bounds), wasTouching = _touching.Contains(key);
					// a pair stays in touch while it is within the slack, so resting makes no new contact
					if (overlap || (wasTouching && ba.Intersects(near))) touching.Add(key);
					if (!overlap) continue;
					bool began = !wasTouching;
					if (a.isTrigger || b.isTrigger)
					{
						if (!began) continue;
						a.gameObject.Deliver("OnTriggerEnter", b);
						b.gameObject.Deliver("OnTriggerEnter", a);
						continue;
					}
					Vector3 normal = Separate(a, b, ra != null ? ra : rb);
					if (!began) continue;
					a.gameObject.Deliver("OnCollisionEnter", Hit(a, b, normal));
					b.gameObject.Deliver("OnCollisionEnter", Hit(b, a, -normal));
				}
			_touching = touching;
		}

		static Collision Hit(Collider self, Collider other, Vector3 normal)
		{
			ContactPoint contact = new ContactPoint { point = self.bounds.ClosestPoint(other.bounds.center), normal = normal };
			return new Collision { contacts = new ContactPoint[] { contact } };
		}

		/// <summary>Pushes the moving body out along the axis it came in by (else the axis of least
		/// overlap) and stops it on that axis; returns the normal from b towards a.</summary>
		static Vector3 Separate(Collider a, Collider b, Rigidbody body)
		{
			Bounds ba = a.bounds, bb = b.bounds;
			float dx = System.Math.Min(ba.max.x - bb.min.x, bb.max.x - ba.min.x);
			float dy = System.Math.Min(ba.max.y - bb.min.y, bb.max.y - ba.min.y);
			float sx = ba.center.x < bb.center.x ? -1 : 1, sy = ba.center.y < bb.center.y ? -1 : 1;
			Vector3 moved;
			_moved.TryGetValue(body, out moved);
			if (body.gameObject == b.gameObject) moved = -moved;
			// where a stood before this step, against where b stands now: apart across the top or
			// bottom (or a corner) comes in vertically, apart only across a side horizontally
			const float slack = 0.001f;
			bool apartX = dx - System.Math.Abs(moved.x) <= slack, apartY = dy - System.Math.Abs(moved.y) <= slack;
			bool vertical = apartY || (!apartX && dy <= dx);
			Vector3 normal = vertical ? new Vector3(0, sy, 0) : new Vector3(sx, 0, 0);
			float depth = System.Math.Max(0, vertical ? dy : dx);
			Vector3 push = body.gameObject == a.gameObject ? normal * depth : -normal * depth;
			body.transform.position += push;
			Vector3 v = body.velocity;
			if (normal.y != 0 && v.y * push.y < 0) v.y = 0;
			if (normal.x != 0 && v.x * push.x < 0) v.x = 0;
			body.velocity = v;
			return normal;
		}
	}
}
