// Stand-in for the game engine's physics: box-shaped bounds from each collider's transform,
// raycasts against them, rigidbodies moved by their velocity (and gravity), and the contact
// messages OnCollisionEnter (a moving body's), OnTriggerEnter and OnTriggerExit (any body's, a
// kinematic one moved by its transform too). A moving body stops against a solid
// collider that has no moving body of its own (it does not pass through); no bouncing or friction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.GetComponent<Rigidbody> () != null)
						return t.gameObject.GetComponent<Rigidbody> ();
				return null;
			}
		}

		internal virtual Vector3 Extents { get { return Vector3.one * 0.5f; } }

		/// <summary>
		/// Every shape is an axis-aligned box and rotation is ignored, so a sphere is tested as the
		/// cube around it, and corner contacts count here where Unity's real shapes would miss.
		/// </summary>
		internal void Bounds (out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale (scale, center);
			Vector3 e = Vector3.Scale (Extents, new Vector3 (Math.Abs (scale.x), Math.Abs (scale.y), Math.Abs (scale.z)));
			min = c - e;
			max = c + e;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Extents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Extents { get { return Vector3.one * radius; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;

		/// <summary>
		/// Height and direction are not modelled: the capsule is the same cube as a sphere of this
		/// radius, whereas Unity's capsule also spans its height.
		/// </summary>
		internal override Vector3 Extents { get { return Vector3.one * radius; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;

		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static IEnumerable<Collider> Colliders ()
		{
			return EngineHost.Scene ().Where (g => g.live && g.activeInHierarchy)
				.SelectMany (g => g.GetComponentsInChildren<Collider> ().Where (c => c.gameObject == g && c.enabled));
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		/// <summary>The nearest active collider the ray crosses within maxDistance on a layer of the mask.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			float best = maxDistance;
			foreach (Collider c in Colliders ()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 min, max;
				c.Bounds (out min, out max);
				float near = 0, far = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Math.Abs (d [i]) < 1e-8f) {
						if (o [i] < lo [i] || o [i] > hi [i])
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				// A ray that starts inside a box gives near 0 and so hits it at distance 0, while
				// Unity does not report colliders that contain the ray's origin.
				if (near <= far && near <= best) {
					best = near;
					hitInfo = new RaycastHit { point = ray.GetPoint (near), distance = near, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds (out amin, out amax);
			b.Bounds (out bmin, out bmax);
			const float e = 1e-4f;
			return amin.x <= bmax.x + e && amax.x >= bmin.x - e && amin.y <= bmax.y + e && amax.y >= bmin.y - e && amin.z <= bmax.z + e && amax.z >= bmin.z - e;
		}

		/// <summary>Moves a body back out of a solid collider along the shallowest axis and stops it on that axis.</summary>
		static void Separate (Rigidbody body, Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds (out amin, out amax);
			b.Bounds (out bmin, out bmax);
			float[] push = { bmax.x - amin.x, bmin.x - amax.x, bmax.y - amin.y, bmin.y - amax.y, bmax.z - amin.z, bmin.z - amax.z };
			if (push.Where ((p, i) => i % 2 == 0).Any (p => p <= 0) || push.Where ((p, i) => i % 2 == 1).Any (p => p >= 0))
				return;
			int axis = Enumerable.Range (0, 6).OrderBy (i => Math.Abs (push [i])).First ();
			Vector3 move = Vector3.zero, v = body.velocity;
			if (axis < 2) {
				move.x = push [axis];
				v.x = Math.Sign (v.x) == Math.Sign (push [axis]) ? v.x : 0;
			} else if (axis < 4) {
				move.y = push [axis];
				v.y = Math.Sign (v.y) == Math.Sign (push [axis]) ? v.y : 0;
			} else {
				move.z = push [axis];
				v.z = Math.Sign (v.z) == Math.Sign (push [axis]) ? v.z : 0;
			}
			body.transform.position += move;
			body.velocity = v;
		}

		/// <summary>One fixed step: moves the bodies, then sends the contact messages that began or ended.</summary>
		internal static void Step (float dt)
		{
			Collider[] all = Colliders ().ToArray ();
			foreach (Rigidbody body in all.Select (c => c.attachedRigidbody).Where (r => r != null && !r.isKinematic).Distinct ()) {
				if (body.useGravity)
					body.velocity += gravity * dt;
				body.transform.position += body.velocity * dt;
			}
			foreach (Collider a in all)
				foreach (Collider b in all)
					if (a.attachedRigidbody != null && !a.attachedRigidbody.isKinematic && !a.isTrigger && !b.isTrigger
						&& (b.attachedRigidbody == null || b.attachedRigidbody.isKinematic))
						Separate (a.attachedRigidbody, a, b);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = 0; j < all.Length; j++) {
					Collider a = all [i], b = all [j];
					Rigidbody ra = a.attachedRigidbody;
					if (ra == null || ra == b.attachedRigidbody || (j < i && b.attachedRigidbody != null))
						continue;
					if (Overlap (a, b))
						now.Add ((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains ((a, b)) && a && b) {
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage ("OnTriggerEnter", b);
						b.gameObject.SendMessage ("OnTriggerEnter", a);
					} else if (!a.attachedRigidbody.isKinematic || (b.attachedRigidbody != null && !b.attachedRigidbody.isKinematic)) {
						a.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains ((a, b)) && (a.isTrigger || b.isTrigger) && a && b) {
					a.gameObject.SendMessage ("OnTriggerExit", b);
					b.gameObject.SendMessage ("OnTriggerExit", a);
				}
			touching = now;
		}
	}
}
