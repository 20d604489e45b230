// Stand-in for the Unity engine (physics, layers, navigation): box colliders are the one solid shape. Rays and sphere overlaps find
// them, other casts find nothing; the fixed step moves bodies and sends the first contact with a box and the entry into and exit
// from a trigger box; the navigation mesh is taken as the whole plane; agents keep the values set on them.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		// The project's layer names are editor settings that are not here: Unity's built-in names keep their
		// numbers and any other name gets the next free user layer (8..31) the first time it is asked for.
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask m) => m.m_Mask;
		public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };
		public static int NameToLayer(string name)
		{
			lock (names)
			{
				int i = string.IsNullOrEmpty(name) ? -1 : names.IndexOf(name);
				if (i < 0 && !string.IsNullOrEmpty(name) && names.Count < 32) { i = names.Count; names.Add(name); }
				return i;
			}
		}
		public static string LayerToName(int layer) { lock (names) return layer >= 0 && layer < names.Count ? names[layer] : ""; }
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames) { int layer = NameToLayer(name); if (layer >= 0) mask |= 1 << layer; }
			return mask;
		}
	}

	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
		public Rigidbody rigidbody => collider != null ? collider.GetComponent<Rigidbody>() : null;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Raycast(origin, direction, out _, maxDistance, layerMask);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		// Box colliders are the one shape that casts hit: the nearest enabled box on a layer in the mask whose
		// surface the ray enters in front of its origin (a box around the origin is not hit, as in Unity).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Matrix4x4 toLocal = box.transform.localToWorldMatrix.inverse;
				Vector3 o = toLocal.MultiplyPoint3x4(origin) - box.center, d = toLocal.MultiplyVector(direction.normalized);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float half = box.size[i] * 0.5f;
					if (Mathf.Abs(d[i]) < 1e-8f) { if (Mathf.Abs(o[i]) > half) near = float.PositiveInfinity; continue; }
					float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near > far || near < 0) continue;
				Vector3 point = box.transform.localToWorldMatrix.MultiplyPoint3x4(o + d * near + box.center);
				float distance = Vector3.Distance(origin, point);
				if (distance > maxDistance || (found && distance >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { point = point, distance = distance, collider = box };
				found = true;
			}
			return found;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { hitInfo = default(RaycastHit); return false; }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) { hitInfo = default(RaycastHit); return false; }
		// Box colliders are the one shape found here too: each enabled box on a layer in the mask with a point within
		// radius of position (its nearest point, found in the box's own space).
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			var hits = new List<Collider>();
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 p = box.transform.localToWorldMatrix.inverse.MultiplyPoint3x4(position) - box.center;
				for (int i = 0; i < 3; i++) p[i] = Mathf.Clamp(p[i], -box.size[i] * 0.5f, box.size[i] * 0.5f);
				if (Vector3.Distance(box.transform.localToWorldMatrix.MultiplyPoint3x4(p + box.center), position) <= radius) hits.Add(box);
			}
			return hits.ToArray();
		}
		// Each layer's row of layers it does not meet (the project's collision matrix is an editor setting that is not here).
		static readonly int[] ignored = new int[32];
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignored[layer1] |= 1 << layer2; ignored[layer2] |= 1 << layer1; }
			else { ignored[layer1] &= ~(1 << layer2); ignored[layer2] &= ~(1 << layer1); }
		}

		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		const float ContactOffset = 0.01f;
		// The collider pairs (by instance id) in contact or overlap after the last step, and whether one is a trigger.
		static Dictionary<(int, int), (Collider, Collider, bool)> touching = new Dictionary<(int, int), (Collider, Collider, bool)>();

		// The fixed step. Each non-kinematic body falls and moves by its velocity; where one of its colliders then meets a
		// solid box, it is set back out through the box's nearest face and loses its velocity into that face, and on a face
		// that holds it up it comes to rest (no bounce, roll or slide). OnCollisionEnter goes to both objects when a pair
		// first meets; OnTriggerEnter goes to both when a collider first overlaps an enabled trigger box (one of the two on a
		// body or a character controller), OnTriggerExit when the two, both still there, no longer do.
		internal static void Simulate(float dt)
		{
			BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
			var now = new Dictionary<(int, int), (Collider, Collider, bool)>();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				body.transform.position += body.velocity * dt;
				foreach (Collider mine in body.GetComponents<Collider>())
					foreach (BoxCollider box in boxes)
					{
						if (!Meets(box, mine) || mine.isTrigger || box.isTrigger || box.GetComponentInParent<Rigidbody>() == body
							|| !Touches(box, mine, out Vector3 normal, out Vector3 push, out Vector3 point)) continue;
						body.transform.position += push;
						float into = Vector3.Dot(body.velocity, normal);
						if (into < 0f) body.velocity -= normal * into;
						if (into < 0f && Vector3.Dot(normal, gravity) < 0f) body.velocity = body.angularVelocity = Vector3.zero;
						if (!Begins(now, mine, box, false)) continue;
						mine.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = box, contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = mine } } }, SendMessageOptions.DontRequireReceiver);
						if (box) box.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = mine, contacts = new[] { new ContactPoint { point = point, normal = -normal, thisCollider = box } } }, SendMessageOptions.DontRequireReceiver);
					}
			}
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			foreach (BoxCollider trigger in boxes)
				foreach (Collider other in colliders)
				{
					if (!trigger.isTrigger || !Meets(trigger, other) || !(Moves(trigger) || Moves(other)) || !Touches(trigger, other, out _, out _, out _)
						|| !Begins(now, trigger, other, true)) continue;
					trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
					if (other && trigger) other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
				}
			foreach (var pair in touching)
			{
				var (trigger, other, isTrigger) = pair.Value;
				if (!isTrigger || now.ContainsKey(pair.Key) || !trigger || !other) continue;
				trigger.gameObject.SendMessage("OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
				if (other && trigger) other.gameObject.SendMessage("OnTriggerExit", trigger, SendMessageOptions.DontRequireReceiver);
			}
			touching = now;
		}

		// Two live enabled colliders on different objects whose layers meet.
		static bool Meets(Collider a, Collider b) => a && b && a.enabled && b.enabled && a.gameObject != b.gameObject && a.gameObject.activeInHierarchy
			&& b.gameObject.activeInHierarchy && (ignored[a.gameObject.layer] & (1 << b.gameObject.layer)) == 0;

		// A collider of a body (or a character controller): triggers meet only pairs with one, as in Unity.
		static bool Moves(Collider c) => c is CharacterController || c.GetComponentInParent<Rigidbody>() != null;

		// Records the pair as meeting in this step; true the first step it does.
		static bool Begins(Dictionary<(int, int), (Collider, Collider, bool)> now, Collider a, Collider b, bool trigger)
		{
			var key = a._id < b._id ? (a._id, b._id) : (b._id, a._id);
			if (now.ContainsKey(key)) return false;
			now[key] = (a, b, trigger);
			return !touching.ContainsKey(key);
		}

		// Whether other's bounds reach the box (within the contact offset), both seen in the box's own space: normal is the
		// box's face nearest to other, push what sets other out through it, point the box's point nearest to other's centre.
		static bool Touches(BoxCollider box, Collider other, out Vector3 normal, out Vector3 push, out Vector3 point)
		{
			normal = push = point = Vector3.zero;
			Matrix4x4 toWorld = box.transform.localToWorldMatrix, toLocal = toWorld.inverse;
			Bounds b = other.bounds;
			Vector3 c = toLocal.MultiplyPoint3x4(b.center) - box.center, reach = Vector3.zero, face = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				Vector3 axis = Vector3.zero;
				axis[i] = b.extents[i];
				axis = toLocal.MultiplyVector(axis);
				reach += new Vector3(Mathf.Abs(axis.x), Mathf.Abs(axis.y), Mathf.Abs(axis.z));
			}
			float least = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float depth = box.size[i] * 0.5f + reach[i] - Mathf.Abs(c[i]);
				if (depth < -ContactOffset) return false;
				if (depth < least) { least = depth; face = Vector3.zero; face[i] = c[i] < 0f ? -1f : 1f; }
			}
			Vector3 nearest = c;
			for (int i = 0; i < 3; i++) nearest[i] = Mathf.Clamp(c[i], -box.size[i] * 0.5f, box.size[i] * 0.5f);
			normal = toWorld.MultiplyVector(face).normalized;
			push = toWorld.MultiplyVector(face * Mathf.Max(least, 0f));
			point = toWorld.MultiplyPoint3x4(nearest + box.center);
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		protected Bounds WorldBounds(Vector3 center, Vector3 size)
		{
			var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
				b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
			return b;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds => WorldBounds(center, size);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1f;
		// The fixed step (Physics.Simulate) moves the body; only the instant kinds of force change its velocity.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
		}
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange) angularVelocity += torque;
			else if (mode == ForceMode.Impulse) angularVelocity += torque / mass;
		}
		public bool IsSleeping() => velocity == Vector3.zero && angularVelocity == Vector3.zero;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider thisCollider { get; set; }
	}
	public class Collision
	{
		public Collider collider { get; set; }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
		public GameObject gameObject => collider != null ? collider.gameObject : null;
		public Transform transform => collider != null ? collider.transform : null;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		public Vector3 velocity { get; private set; }
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			return CollisionFlags.None;
		}
	}
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	public static class NavMesh
	{
		static readonly List<string> areas = new List<string> { "Walkable", "Not Walkable", "Jump" };
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, mask = areaMask, hit = true };
			return true;
		}
		// Area names are editor settings that are not here: built-in names keep their numbers, others get the next free one.
		public static int GetNavMeshLayerFromName(string name)
		{
			lock (areas)
			{
				int i = areas.IndexOf(name);
				if (i < 0 && areas.Count < 32) { i = areas.Count; areas.Add(name); }
				return i;
			}
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float radius = 0.5f, height = 2f, speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance;
		public bool updateRotation = true, updatePosition = true;
		public int walkableMask = -1;
		public Vector3 velocity;
		public bool hasPath { get; private set; }
		public bool pathPending => false;
		public Vector3 destination { get; private set; }
		public Vector3 steeringTarget => hasPath ? destination : transform.position;
		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		public void ResetPath() { hasPath = false; }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; hasPath = false; return true; }
	}

	public class NavMeshObstacle : Behaviour
	{
		public float radius = 0.5f, height = 2f;
		public bool carving;
	}
}
