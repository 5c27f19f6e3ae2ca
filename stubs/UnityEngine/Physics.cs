/*
 * Stand-in for the engine's physics: rays against active, enabled box and sphere colliders (world
 * bounds), and each fixed step the trigger and collision messages of colliders that start to
 * overlap where at least one side has a Rigidbody. Rigidbody keeps a velocity; nothing here moves
 * bodies or applies gravity.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public partial struct Ray
	{
		internal Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public partial struct RaycastHit
	{
		public Collider collider;
	}

	public partial struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public partial class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

		// World-space box that holds the collider.
		internal virtual void Bounds(out Vector3 center, out Vector3 extents) {
			center = transform.position;
			extents = Vector3.zero;
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 c, out Vector3 e) {
			c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			Quaternion r = transform.rotation;
			Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
			e = new Vector3(
				Math.Abs(ax.x) * Math.Abs(half.x) + Math.Abs(ay.x) * Math.Abs(half.y) + Math.Abs(az.x) * Math.Abs(half.z),
				Math.Abs(ax.y) * Math.Abs(half.x) + Math.Abs(ay.y) * Math.Abs(half.y) + Math.Abs(az.y) * Math.Abs(half.z),
				Math.Abs(ax.z) * Math.Abs(half.x) + Math.Abs(ay.z) * Math.Abs(half.y) + Math.Abs(az.z) * Math.Abs(half.z));
		}
	}

	public partial class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override void Bounds(out Vector3 c, out Vector3 e) {
			c = transform.position;
			float r = WorldRadius;
			e = new Vector3(r, r, r);
		}
	}

	public partial class WheelCollider : Collider { }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float angularDrag = 0.05f;

		// An impulse, the only mode the game uses: the velocity changes by force / mass.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
		/// <summary>
		/// Returns the body's linear velocity alone, unlike Unity, which also adds the velocity
		/// from the body's spin at that point.
		/// </summary>
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }
	}

	public static partial class Physics
	{
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders() {
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.Ordered()) {
				foreach (Component c in go.components) {
					Collider col = c as Collider;
					if (col != null && col.enabled && !(col is WheelCollider)) list.Add(col);
				}
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				if (Hit(ray, c, out t) && t <= best) {
					best = t;
					found = true;
					hitInfo.collider = c;
				}
			}
			return found;
		}

		/// <summary>
		/// Boxes are tested as their world axis-aligned bounds, so a rotated box is hit on its
		/// enclosing box. A ray that starts inside a sphere hits it where it leaves, and one inside
		/// a box hits at 0. Unity tests the oriented shape and does not report colliders that hold
		/// the ray's origin.
		/// </summary>
		static bool Hit(Ray ray, Collider c, out float t) {
			Vector3 center, ext;
			c.Bounds(out center, out ext);
			SphereCollider s = c as SphereCollider;
			t = 0;
			if (s != null) {
				float r = s.WorldRadius;
				Vector3 oc = ray.origin - center;
				float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, d = b * b - q;
				if (d < 0) return false;
				float sq = (float)Math.Sqrt(d);
				t = -b - sq;
				if (t < 0) t = -b + sq;
				return t >= 0;
			}
			float tmin = 0, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { center.x - ext.x, center.y - ext.y, center.z - ext.z }, hi = { center.x + ext.x, center.y + ext.y, center.z + ext.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(dir[i]) < 1e-9f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				if (t1 > t2) { float k = t1; t1 = t2; t2 = k; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 ca, ea, cb, eb;
			a.Bounds(out ca, out ea);
			b.Bounds(out cb, out eb);
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			if (sa != null && sb != null) return (ca - cb).magnitude <= sa.WorldRadius + sb.WorldRadius;
			return Math.Abs(ca.x - cb.x) <= ea.x + eb.x && Math.Abs(ca.y - cb.y) <= ea.y + eb.y && Math.Abs(ca.z - cb.z) <= ea.z + eb.z;
		}

		internal static void Clear() { touching.Clear(); }

		// Sends the messages for pairs that have started to overlap since the last step.
		internal static void Step() {
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> started = new List<KeyValuePair<Collider, Collider>>();
			Rigidbody[] bodies = all.ConvertAll(c => c.attachedRigidbody).ToArray();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
					if (!Overlap(all[i], all[j])) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(all[i], all[j]);
					now.Add(pair);
					if (!touching.Contains(pair)) started.Add(pair);
				}
			}
			touching = now;
			// Only enter messages are sent here, unlike Unity, which also sends Stay and Exit. A
			// box paired with a sphere counts as overlapping when their bounding boxes do.
			foreach (KeyValuePair<Collider, Collider> p in started) {
				if (p.Key.isTrigger || p.Value.isTrigger) {
					Send(p.Key, "OnTriggerEnter", p.Value);
					Send(p.Value, "OnTriggerEnter", p.Key);
				} else {
					Send(p.Key, "OnCollisionEnter", Contact(p.Key, p.Value));
					Send(p.Value, "OnCollisionEnter", Contact(p.Value, p.Key));
				}
			}
		}

		static Collision Contact(Collider me, Collider other) {
			Vector3 cm, em, co, eo;
			me.Bounds(out cm, out em);
			other.Bounds(out co, out eo);
			ContactPoint cp = new ContactPoint();
			// The single contact is the midpoint of the two bounds' centres, with its normal along
			// the line between the centres, unlike Unity's points on the touching surfaces.
			cp.point = (cm + co) * 0.5f;
			cp.normal = (cm - co).normalized;
			cp.thisCollider = me;
			cp.otherCollider = other;
			Collision c = new Collision();
			c.collider = other;
			c.contacts = new ContactPoint[] { cp };
			return c;
		}

		static void Send(Collider to, string message, object arg) {
			if (to.destroyed || !to.gameObject.activeInHierarchy) return;
			to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
