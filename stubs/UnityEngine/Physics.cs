// Stand-in for the Unity engine's physics: Rigidbody moves by its velocity each fixed step, forces
// change the velocity and drag slows it; colliders are boxes of their object's world scale, and
// pairs that start or stop overlapping get the trigger or collision messages. No gravity, no
// ground and no push-back between bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		[NonSerialized] internal Vector3 force;

		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 centerOfMass { get; set; }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		/// <summary>Set by the scene as the Inspector did; forces are divided by it.</summary>
		public float mass { get; set; } = 1f;

		public void AddForce(Vector3 force) { this.force = this.force + force; }
	}

	public class Collider : Component
	{
		/// <summary>Set by the scene as the Inspector did.</summary>
		public bool isTrigger { get; set; }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
				{
					Rigidbody rb = (Rigidbody)t.go.Find(c => c is Rigidbody);
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position, s = transform.lossyScale;
			Vector3 h = new Vector3(Math.Abs(s.x) / 2f, Math.Abs(s.y) / 2f, Math.Abs(s.z) / 2f);
			min = c - h;
			max = c + h;
		}
	}

	public class WheelCollider : Collider
	{
		public float steerAngle { get; set; }
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.3f;
	}

	public struct ContactPoint
	{
		internal Vector3 at;
		public Vector3 point { get { return at; } }
	}

	public class Collision
	{
		internal Collider other;
		internal ContactPoint[] points;

		// As in Unity, the other side's body when it has one, else its collider.
		public GameObject gameObject { get { Rigidbody rb = other.attachedRigidbody; return rb != null ? rb.gameObject : other.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts { get { return points; } }
	}

	public struct RaycastHit
	{
		internal Vector3 at;
		public Vector3 point { get { return at; } }
	}

	public class Physics
	{
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<Collider, long> ids = new Dictionary<Collider, long>();
		static long nextId;

		internal static void Reset()
		{
			touching.Clear();
			ids.Clear();
			nextId = 0;
		}

		static long Id(Collider c)
		{
			long id;
			if (!ids.TryGetValue(c, out id)) { id = ++nextId; ids[c] = id; }
			return id;
		}

		// Wheel colliders are suspension rays in Unity, not boxes: they take no part here.
		static List<Collider> Live()
		{
			return EngineHost.Objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => !c.destroyed && !(c is WheelCollider)).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in EngineHost.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (!rb.isKinematic)
				{
					Vector3 v = rb.velocity + rb.force * (dt / rb.mass);
					v = v * Math.Max(0f, 1f - rb.drag * dt);
					rb.velocity = v;
					rb.transform.position = rb.transform.position + v * dt;
				}
				rb.force = Vector3.zero;
			}
			Detect();
		}

		struct Box { public Collider c; public Rigidbody rb; public Vector3 min, max; }

		static void Detect()
		{
			List<Box> boxes = Live().Select(c =>
			{
				Box b = new Box { c = c, rb = c.attachedRigidbody };
				c.Bounds(out b.min, out b.max);
				return b;
			}).OrderBy(b => b.min.z).ToList();
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Box, Box>> entered = new List<KeyValuePair<Box, Box>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				Box a = boxes[i];
				for (int j = i + 1; j < boxes.Count && boxes[j].min.z <= a.max.z; j++)
				{
					Box b = boxes[j];
					if (a.rb == null && b.rb == null) continue;
					if (ReferenceEquals(a.rb, b.rb)) continue;
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) continue;
					long key = Key(a.c, b.c);
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(new KeyValuePair<Box, Box>(a, b));
				}
			}
			foreach (Collider c in ids.Keys.ToList())
				if (c.destroyed) ids.Remove(c);
			HashSet<long> ended = new HashSet<long>(touching.Where(k => !now.Contains(k)));
			touching = now;
			foreach (KeyValuePair<Box, Box> pair in entered)
			{
				Collider a = pair.Key.c, b = pair.Value.c;
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a, "OnTriggerEnter", b);
					Tell(b, "OnTriggerEnter", a);
				}
				else
				{
					Vector3 at = Meet(pair.Key, pair.Value);
					// Each collision carries one contact, the centre of the two boxes' overlap;
					// Unity reports the actual contact points, and it also sends OnTriggerStay and
					// OnCollisionStay every step while a pair keeps touching, which this stub
					// never does.
					Tell(a, "OnCollisionEnter", new Collision { other = b, points = new[] { new ContactPoint { at = at } } });
					Tell(b, "OnCollisionEnter", new Collision { other = a, points = new[] { new ContactPoint { at = at } } });
				}
			}
			if (ended.Count == 0) return;
			Dictionary<long, Collider> byId = ids.ToDictionary(p => p.Value, p => p.Key);
			foreach (long key in ended)
			{
				Collider a, b;
				if (!byId.TryGetValue(key >> 32, out a) || !byId.TryGetValue(key & 0xffffffffL, out b)) continue;
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				// Only trigger pairs get an exit message: solid pairs that separate get no
				// OnCollisionExit here, unlike Unity, which sends it.
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a, "OnTriggerExit", b);
					Tell(b, "OnTriggerExit", a);
				}
			}
		}

		static long Key(Collider a, Collider b)
		{
			long x = Id(a), y = Id(b);
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		static Vector3 Meet(Box a, Box b)
		{
			return new Vector3(
				(Math.Max(a.min.x, b.min.x) + Math.Min(a.max.x, b.max.x)) / 2f,
				(Math.Max(a.min.y, b.min.y) + Math.Min(a.max.y, b.max.y)) / 2f,
				(Math.Max(a.min.z, b.min.z) + Math.Min(a.max.z, b.max.z)) / 2f);
		}

		// The message goes to the collider's object, and to its body's object when that is another.
		static void Tell(Collider self, string message, object argument)
		{
			if (self.destroyed) return;
			EngineHost.SendTo(self.gameObject, message, argument);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) EngineHost.SendTo(rb.gameObject, message, argument);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Live())
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				// Because t0 starts at 0, a ray whose origin lies inside a box hits that box at
				// the origin; Unity's Raycast does not detect colliders that contain its origin.
				float t0 = 0f, t1 = maxDistance;
				if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1) || !Slab(origin.z, d.z, min.z, max.z, ref t0, ref t1)) continue;
				if (t0 < best) { best = t0; hitInfo.at = origin + d * t0; }
			}
			return best != float.MaxValue;
		}

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) { float s = a; a = b; b = s; }
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}
}
