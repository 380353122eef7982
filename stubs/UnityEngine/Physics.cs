// Stand-in of the Unity engine (not Unity's code): plain physics. Colliders are boxes or spheres in world
// space (rotation is not taken into account); rays, sphere overlap, contact and trigger messages, and
// bodies that move by their velocity. No gravity and no wheel or vehicle simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var body = t.GetComponent<Rigidbody>();
					if (body) return body;
				}
				return null;
			}
		}
		// A world-space box (radius 0) or sphere (radius > 0); false for colliders without a shape here.
		internal virtual bool Shape(out Vector3 centre, out Vector3 half, out float radius)
		{
			centre = half = Vector3.zero;
			radius = 0;
			return false;
		}
		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override bool Shape(out Vector3 c, out Vector3 half, out float radius)
		{
			c = transform.TransformPoint(center);
			half = Abs(Vector3.Scale(transform.lossyScale, size)) / 2;
			radius = 0;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override bool Shape(out Vector3 c, out Vector3 half, out float r)
		{
			Vector3 s = Abs(transform.lossyScale);
			c = transform.TransformPoint(center);
			r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
			half = new Vector3(r, r, r);
			return true;
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1;
		public Vector3 centerOfMass { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>
		/// Bodies never sleep in this stub, so WakeUp has nothing to do, unlike Unity, which wakes
		/// a sleeping body.
		/// </summary>
		public void WakeUp() { }
		/// <summary>
		/// The velocity changes at once by force / mass × fixedDeltaTime, whereas Unity's default
		/// force mode applies the force during the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > radius) return;
			AddForce(away.normalized * force * (1 - distance / radius));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Live() => Host.components.OfType<Collider>()
			.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToArray();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			foreach (var c in Live())
			{
				if (!c.Shape(out Vector3 centre, out Vector3 half, out float radius)) continue;
				float d = radius > 0 ? SphereEntry(origin, dir, centre, radius) : BoxEntry(origin, dir, centre, half);
				// As in Unity, a collider that holds the origin is not hit.
				if (d >= 0 && d <= best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c, point = origin + dir * d };
				}
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
			Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		static float BoxEntry(Vector3 o, Vector3 d, Vector3 c, Vector3 h)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { c.x - h.x, c.y - h.y, c.z - h.z }, maxs = { c.x + h.x, c.y + h.y, c.z + h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-7f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far && near >= 0 ? near : -1;
		}

		static float SphereEntry(Vector3 o, Vector3 d, Vector3 c, float r)
		{
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - r * r;
			if (q <= 0) return -1;
			float disc = b * b - q;
			return disc < 0 || b > 0 ? -1 : -b - (float)Math.Sqrt(disc);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Live().Where(c =>
			c.Shape(out Vector3 centre, out Vector3 half, out float r) && Distance(position, centre, half, r) <= radius).ToArray();

		static float Distance(Vector3 p, Vector3 c, Vector3 half, float r)
		{
			if (r > 0) return Math.Max(0, (p - c).magnitude - r);
			Vector3 d = Collider.Abs(p - c) - half;
			return new Vector3(Math.Max(d.x, 0), Math.Max(d.y, 0), Math.Max(d.z, 0)).magnitude;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			if (!a.Shape(out Vector3 ca, out Vector3 ha, out float ra) || !b.Shape(out Vector3 cb, out Vector3 hb, out float rb)) return false;
			if (ra > 0 && rb > 0) return (ca - cb).magnitude <= ra + rb;
			if (ra > 0) return Distance(ca, cb, hb, 0) <= ra;
			if (rb > 0) return Distance(cb, ca, ha, 0) <= rb;
			Vector3 gap = Collider.Abs(ca - cb) - ha - hb;
			return gap.x <= 0 && gap.y <= 0 && gap.z <= 0;
		}

		static readonly Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();
		internal static void Reset() => touching.Clear();

		// One physics step: bodies move by their velocity, then contacts raise their messages.
		internal static void Step(float dt)
		{
			foreach (var body in Host.components.OfType<Rigidbody>().Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToArray())
				if (!body.isKinematic && body.constraints != RigidbodyConstraints.FreezeAll)
					body.transform.position += body.velocity * dt;

			Collider[] live = Live().ToArray();
			var now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					Collider a = live[i], b = live[j];
					Rigidbody ba = a.attachedRigidbody, bb = b.attachedRigidbody;
					// Any two overlapping colliders raise messages here, even when neither has a
					// Rigidbody, which Unity requires; solid colliders are also never pushed apart
					// as in Unity.
					if (a.gameObject == b.gameObject || ba != null && ba == bb || !Overlap(a, b)) continue;
					now[(a, b)] = a.isTrigger || b.isTrigger;
				}
			foreach (var pair in now)
				Send(pair.Key.Item1, pair.Key.Item2, pair.Value, touching.ContainsKey(pair.Key) ? "Stay" : "Enter");
			// As in Unity, a contact that ends because a collider was switched off or destroyed sends no Exit.
			var stillLive = new HashSet<Collider>(live);
			foreach (var pair in touching.Where(p => !now.ContainsKey(p.Key)).ToArray())
				if (stillLive.Contains(pair.Key.Item1) && stillLive.Contains(pair.Key.Item2)) Send(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
			touching.Clear();
			foreach (var pair in now) touching[pair.Key] = pair.Value;
		}

		static void Send(Collider a, Collider b, bool trigger, string phase)
		{
			Deliver(a, b, trigger, phase);
			Deliver(b, a, trigger, phase);
		}

		// Triggers reach the collider's object and its body's; collisions reach the body's object.
		static void Deliver(Collider self, Collider other, bool trigger, string phase)
		{
			GameObject body = self.attachedRigidbody ? self.attachedRigidbody.gameObject : self.gameObject;
			var targets = trigger ? new[] { self.gameObject, body }.Distinct() : new[] { body };
			object arg = trigger ? other : new Collision
			{
				collider = other,
				contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other, point = (self.transform.position + other.transform.position) / 2 } }
			};
			foreach (var go in targets)
				foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
					Host.Call(behaviour, (trigger ? "OnTrigger" : "OnCollision") + phase, new[] { arg });
		}
	}

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		public float steerAngle { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		/// <summary>
		/// Wheels here always report 0 rpm and never turn or drive, and the torques have no effect,
		/// unlike Unity's wheel simulation.
		/// </summary>
		public float rpm => 0;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		/// <summary>
		/// The shape is a fixed 1 × 2 × 1 box at the transform's position, where Unity uses a
		/// capsule sized by the controller's height and radius.
		/// </summary>
		internal override bool Shape(out Vector3 c, out Vector3 half, out float radius)
		{
			c = transform.position;
			half = new Vector3(0.5f, 1, 0.5f);
			radius = 0;
			return true;
		}
		/// <summary>
		/// Move here passes through colliders and sets isGrounded from a 1.1-unit downward ray,
		/// where Unity's Move stops at colliders and slides along them.
		/// </summary>
		public void Move(Vector3 motion)
		{
			transform.position += motion;
			isGrounded = Physics.Raycast(transform.position, Vector3.down, out RaycastHit hit, 1.1f);
		}
	}

	public struct SoftJointLimit
	{
		public float limit { get; set; }
	}

	/// <summary>
	/// The joint only holds its settings; nothing in Step links or limits the connected bodies,
	/// unlike a Unity joint.
	/// </summary>
	public class CharacterJoint : Component
	{
		public Vector3 anchor { get; set; }
		public Vector3 axis { get; set; }
		public Vector3 swingAxis { get; set; }
		public Rigidbody connectedBody { get; set; }
		public bool autoConfigureConnectedAnchor { get; set; }
		public SoftJointLimit lowTwistLimit { get; set; }
		public SoftJointLimit highTwistLimit { get; set; }
		public SoftJointLimit swing1Limit { get; set; }
	}
}
