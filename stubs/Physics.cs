// Stand-in written for this project for the engine's physics, plain: Rigidbody, colliders as axis-aligned
// boxes, Raycast, OverlapSphere and a step that pushes bodies out of solid colliders and sends the contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
	}

	public struct ContactPoint { public Vector3 normal; }

	public struct RaycastHit { public Collider collider; }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;

		// mass 1
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) velocity += mode == ForceMode.Force ? force * Time.fixedDeltaTime : force;
		}
		/// <summary>
		/// Angular velocity is only accumulated here. Step never reads it, so bodies never turn,
		/// unlike the engine, which rotates them.
		/// </summary>
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Size => new Vector3(1, 1, 1);
		internal virtual Vector3 Center => default;
		public Rigidbody attachedRigidbody
		{
			get { for (var t = transform; t != null; t = t.parent) if (t.rigidbody) return t.rigidbody; return null; }
		}
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, size = Size, c = Center;
				// Only the center is rotated, and the box keeps its axes, so a rotated collider
				// does not turn its bounds the way the engine's shape would.
				return new Bounds(transform.position + transform.rotation * new Vector3(c.x * s.x, c.y * s.y, c.z * s.z),
					new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal override Vector3 Size => size;
		internal override Vector3 Center => center;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// A sphere is treated as the box around it, and a capsule as an upright box, so corners
		/// collide and are hit where the engine's round shapes would not be. The capsule also has
		/// no choice of axis here.
		/// </summary>
		internal override Vector3 Size => new Vector3(1, 1, 1) * (2 * radius);
		internal override Vector3 Center => center;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		internal override Vector3 Size => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
		internal override Vector3 Center => center;
	}

	public static class Physics
	{
		const float Gravity = -9.81f, Eps = 1e-4f;
		internal static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		static float Coord(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
		static Vector3 Axis(int i, float d) => new Vector3(i == 0 ? d : 0, i == 1 ? d : 0, i == 2 ? d : 0);
		// boxes as {min x, y, z, max x, y, z}; overlapping by more than eps on every axis
		static float[] Box(Collider c) { var b = c.bounds; Vector3 l = b.min, h = b.max; return new[] { l.x, l.y, l.z, h.x, h.y, h.z }; }
		static bool Overlap(float[] u, float[] v, float eps)
		{
			for (int i = 0; i < 3; i++) if (u[3 + i] - v[i] <= eps || v[3 + i] - u[i] <= eps) return false;
			return true;
		}
		static IEnumerable<Collider> Live(int layerMask) => Host.all.Where(g => g.live && (layerMask & (1 << g.layer)) != 0)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = -5)
			=> Raycast(origin, direction, out _, distance, layerMask);

		// a collider that holds the ray's start is not hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = default;
			var dir = direction.normalized;
			float best = distance;
			foreach (var c in Live(layerMask))
			{
				Bounds b = c.bounds;
				float near = 0, far = best;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = Coord(origin, i), d = Coord(dir, i), lo = Coord(b.min, i), hi = Coord(b.max, i);
					if (o <= lo || o >= hi) inside = false;
					if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) near = float.PositiveInfinity; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
			=> Live(layerMask).Where(c =>
			{
				Bounds b = c.bounds; float d = 0;
				for (int i = 0; i < 3; i++) { float p = Coord(position, i), q = Math.Max(Coord(b.min, i), Math.Min(p, Coord(b.max, i))); d += (p - q) * (p - q); }
				return d <= radius * radius;
			}).ToArray();

		// one step: gravity, moves axis by axis (pushed back out of solid colliders), then the contact messages
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			var cols = Live(-1).ToArray();
			var body = cols.Select(c => c.attachedRigidbody).ToArray();
			var box = cols.Select(Box).ToArray();
			foreach (var rb in body.Where(r => r != null && !r.isKinematic).Distinct().ToList())
			{
				if (rb.useGravity) rb.velocity += new Vector3(0, Gravity * dt, 0);
				var mine = Enumerable.Range(0, cols.Length).Where(k => body[k] == rb).ToList();
				foreach (int i in new[] { 1, 0, 2 })
				{
					float d = Coord(rb.velocity, i) * dt, back = 0;
					if (d == 0) continue;
					rb.transform.position += Axis(i, d);
					foreach (int k in mine) box[k] = Box(cols[k]);
					foreach (int k in mine) if (!cols[k].isTrigger)
						for (int j = 0; j < cols.Length; j++)
						{
							if (body[j] == rb || cols[j].isTrigger || !Overlap(box[k], box[j], Eps)) continue;
							float pen = d > 0 ? box[k][3 + i] - box[j][i] : box[j][3 + i] - box[k][i];
							if (pen <= Math.Abs(d) + Eps) back = Math.Max(back, pen);
						}
					if (back == 0) continue;
					rb.transform.position -= Axis(i, Math.Sign(d) * back);
					rb.velocity -= Axis(i, Coord(rb.velocity, i));
					foreach (int k in mine) box[k] = Box(cols[k]);
				}
				// what is still inside a solid collider (a collider that grew) goes out the shortest way
				foreach (int k in mine) if (!cols[k].isTrigger)
					for (int j = 0; j < cols.Length; j++)
					{
						if (body[j] == rb || cols[j].isTrigger || !Overlap(box[k], box[j], Eps)) continue;
						int s = Enumerable.Range(0, 6).OrderBy(a => a < 3 ? box[j][3 + a] - box[k][a] : box[k][a] - box[j][a - 3]).First(), i = s % 3;
						float pen = s < 3 ? box[j][3 + i] - box[k][i] : box[j][i] - box[k][3 + i];
						rb.transform.position += Axis(i, pen);
						if (Coord(rb.velocity, i) * pen < 0) rb.velocity -= Axis(i, Coord(rb.velocity, i));
						foreach (int m in mine) box[m] = Box(cols[m]);
					}
			}

			// pairs with a rigidbody on one side at least, swept along x; the key puts a side with a rigidbody first
			var now = new Dictionary<(Collider, Collider), bool>();
			var order = Enumerable.Range(0, cols.Length).OrderBy(k => box[k][0]).ToArray();
			for (int a = 0; a < order.Length; a++)
				for (int b = a + 1; b < order.Length && box[order[b]][0] <= box[order[a]][3] + Eps; b++)
				{
					int i = order[a], j = order[b];
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					if (body[i] == body[j] || !Overlap(box[i], box[j], trigger ? Eps : -Eps)) continue;
					if (body[i] == null || (body[j] != null && cols[j].id < cols[i].id)) (i, j) = (j, i);
					if (trigger || !body[i].isKinematic || (body[j] != null && !body[j].isKinematic)) now[(cols[i], cols[j])] = trigger;
				}
			var old = contacts;
			contacts = now;
			foreach (var p in now.Keys.Where(k => !old.ContainsKey(k)).ToList())
			{
				Collider c = p.Item1, o = p.Item2;
				if (now[p]) { Tell(c, "OnTriggerEnter", o); Tell(o, "OnTriggerEnter", c); continue; }
				Bounds a = c.bounds, b = o.bounds;
				int axis = Enumerable.Range(0, 3).OrderBy(i => Math.Min(Coord(a.max, i) - Coord(b.min, i), Coord(b.max, i) - Coord(a.min, i))).First();
				var n = Axis(axis, Coord(a.center, axis) >= Coord(b.center, axis) ? 1 : -1);
				Tell(c, "OnCollisionEnter", new Collision { collider = o, contacts = new[] { new ContactPoint { normal = n } } });
				Tell(o, "OnCollisionEnter", new Collision { collider = c, contacts = new[] { new ContactPoint { normal = -n } } });
			}
			foreach (var p in old.Keys.Where(k => old[k] && !now.ContainsKey(k)))
				if (p.Item1 && p.Item2) { Tell(p.Item1, "OnTriggerExit", p.Item2); Tell(p.Item2, "OnTriggerExit", p.Item1); }
		}

		// to the collider's object, and to its rigidbody's object when that is another one
		static void Tell(Collider c, string message, object arg)
		{
			if (!c) return;
			c.gameObject.SendMessage(message, arg);
			var rb = c.attachedRigidbody;
			if (rb && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, arg);
		}
	}
}
