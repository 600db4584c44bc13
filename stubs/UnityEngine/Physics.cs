// The engine's stand-in: colliders as axis-aligned boxes, rigidbodies, the character controller,
// ray casts and the layers that the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Imitates engine collision by treating each collider as an axis-aligned box taken from its
	/// bounds. Character controllers and rigidbodies move one axis at a time through Physics.Sweep,
	/// and ray casts test the same boxes.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;

		public virtual Bounds bounds { get { return new Bounds (transform.position + center, Vector3.zero); } }

		// The body that moves this collider: a rigidbody or a character controller here or above.
		internal Component body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Component c = (Component)t.gameObject.rigidbody ?? t.gameObject.GetComponent<CharacterController> ();
					if (c != null)
						return c;
				}
				return null;
			}
		}

		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return new Bounds (transform.position + center, size); } }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		public override Bounds bounds { get { return new Bounds (transform.position + center, Vector3.one * radius * 2); } }
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2;

		public override Bounds bounds { get { return new Bounds (transform.position + center, new Vector3 (radius * 2, Math.Max (height, radius * 2), radius * 2)); } }
	}

	public class CharacterController : CapsuleCollider {
		[NonSerialized]
		public bool isGrounded;

		// Moves axis by axis and stops at solid colliders; grounded when the ground stopped it.
		public void Move (Vector3 motion) {
			bool blocked;
			isGrounded = false;
			for (int axis = 0; axis < 3; axis++) {
				Vector3 step = Vector3.zero;
				step [axis] = Physics.Sweep (this, axis, motion [axis], out blocked);
				transform.position = transform.position + step;
				if (axis == 1 && blocked && motion.y < 0)
					isGrounded = true;
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// Mass plays no part here, so the force acts as on a body of mass 1; Unity divides the
		/// force by the rigidbody's mass.
		/// </summary>
		public void AddForce (Vector3 force) { velocity += force * Time.deltaTime; }

		// One physics step: gravity, then the move, held up or stopped by solid colliders.
		internal void Step () {
			if (useGravity)
				velocity += Physics.gravity * Time.deltaTime;
			Collider own = collider;
			if (own == null || !own.live) {
				transform.position = transform.position + velocity * Time.deltaTime;
				return;
			}
			bool blocked;
			for (int axis = 0; axis < 3; axis++) {
				Vector3 step = Vector3.zero;
				step [axis] = Physics.Sweep (own, axis, velocity [axis] * Time.deltaTime, out blocked);
				transform.position = transform.position + step;
				if (blocked)
					velocity [axis] = 0;
			}
		}
	}

	public class Collision {
		public Collider collider;

		public Collision (Collider collider) { this.collider = collider; }

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		internal static HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>> ();
		const int defaultRaycastLayers = ~(1 << 2);

		public static void IgnoreCollision (Collider a, Collider b) {
			ignored.Add (new KeyValuePair<Collider, Collider> (a, b));
			ignored.Add (new KeyValuePair<Collider, Collider> (b, a));
		}

		internal static bool Ignored (Collider a, Collider b) { return ignored.Contains (new KeyValuePair<Collider, Collider> (a, b)); }

		internal static List<Collider> Colliders () {
			List<Collider> all = new List<Collider> ();
			foreach (GameObject go in Engine.objects)
				foreach (Collider c in go.GetComponents<Collider> ())
					if (c.live)
						all.Add (c);
			return all;
		}

		// How far the collider can go along one axis before a solid collider stops it.
		internal static float Sweep (Collider mover, int axis, float distance, out bool blocked) {
			blocked = false;
			if (distance == 0)
				return 0;
			Bounds from = mover.bounds;
			Component body = mover.body;
			float allowed = distance;
			foreach (Collider other in Colliders ()) {
				if (other.isTrigger || mover.isTrigger || other.body == body || Ignored (mover, other))
					continue;
				Bounds b = other.bounds;
				if (from.Overlaps (b, -0.0001f))
					continue;
				bool across = true;
				for (int i = 0; i < 3; i++)
					if (i != axis && (from.min [i] >= b.max [i] - 0.0001f || b.min [i] >= from.max [i] - 0.0001f))
						across = false;
				if (!across)
					continue;
				if (distance > 0 && b.min [axis] >= from.max [axis] - 0.0001f)
					allowed = Math.Min (allowed, Math.Max (0, b.min [axis] - from.max [axis]));
				else if (distance < 0 && b.max [axis] <= from.min [axis] + 0.0001f)
					allowed = Math.Max (allowed, Math.Min (0, b.max [axis] - from.min [axis]));
			}
			blocked = allowed != distance;
			return allowed;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, defaultRaycastLayers);
		}

		// The nearest solid collider whose bounds the ray meets.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			Ray ray = new Ray (origin, direction);
			hitInfo = new RaycastHit ();
			hitInfo.distance = float.PositiveInfinity;
			foreach (Collider c in Colliders ()) {
				float d;
				// Triggers are always skipped here, whereas Unity's ray casts hit triggers by
				// default.
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.bounds.IntersectRay (ray, out d))
					continue;
				if (d <= distance && d < hitInfo.distance) {
					hitInfo.distance = d;
					hitInfo.point = ray.GetPoint (d);
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Enemy", "Bullet", "Stake" };

		public static int NameToLayer (string layerName) { return Array.IndexOf (names, layerName); }
	}
}
