// Stand-in for the Unity engine's physics, kept small and in the x-y plane (Collider, BoxCollider,
// CharacterController, ControllerColliderHit, CollisionFlags, Physics.Raycast), written from what
// src/ calls. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class ControllerColliderHit {
		public GameObject gameObject;
		public Collider collider;
		public Vector3 normal, point, moveDirection;
	}

	/// <summary>A box of radius by height that moves along x, then y, stopping at solid colliders.</summary>
	public class CharacterController : Collider {
		public float radius = 0.5f;
		public float height = 2;
		public Vector3 center;
		public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(radius * 2, height, radius * 2)); } }

		public CollisionFlags Move(Vector3 motion) {
			CollisionFlags flags = CollisionFlags.None;
			List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
			List<Collider> solids = Engine.Objects.Where(o => o != gameObject)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.isTrigger).ToList();
			Vector3 p = transform.position;
			for (int axis = 0; axis < 2; axis++) {
				float d = axis == 0 ? motion.x : motion.y;
				if (d == 0) continue;
				if (axis == 0) p.x += d; else p.y += d;
				float half = axis == 0 ? radius : height / 2;
				foreach (Collider c in solids) {
					Bounds mine = new Bounds(p + center, new Vector3(radius * 2, height, 0));
					if (!Physics.Overlap(mine, c.bounds)) continue;
					Bounds b = c.bounds;
					float offset = axis == 0 ? center.x : center.y;
					float edge = d > 0 ? (axis == 0 ? b.min.x : b.min.y) - half - offset : (axis == 0 ? b.max.x : b.max.y) + half - offset;
					if (axis == 0) p.x = edge; else p.y = edge;
					Vector3 normal = axis == 0 ? new Vector3(-Math.Sign(d), 0, 0) : new Vector3(0, -Math.Sign(d), 0);
					flags |= axis == 0 ? CollisionFlags.Sides : d < 0 ? CollisionFlags.Below : CollisionFlags.Above;
					if (hits.Any(h => h.collider == c)) continue;
					Vector3 point = axis == 0 ? new Vector3(d > 0 ? b.min.x : b.max.x, p.y, p.z) : new Vector3(p.x, d > 0 ? b.min.y : b.max.y, p.z);
					hits.Add(new ControllerColliderHit { gameObject = c.gameObject, collider = c, normal = normal, point = point, moveDirection = motion.normalized });
				}
			}
			transform.position = p;
			foreach (ControllerColliderHit hit in hits)
				foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(mb, "OnControllerColliderHit", hit);
			return flags;
		}
	}

	public static class Physics {
		const float Skin = 1e-4f;
		/// <summary>Overlap in x and y, with a thin skin so that boxes merely touching do not count.</summary>
		internal static bool Overlap(Bounds a, Bounds b) {
			return a.min.x < b.max.x - Skin && a.max.x > b.min.x + Skin && a.min.y < b.max.y - Skin && a.max.y > b.min.y + Skin;
		}

		/// <summary>Whether a ray from origin meets a solid collider box within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) {
			// A hit here means the ray's axis-aligned bounding box overlaps a collider's box, so a
			// diagonal ray can hit a box that its line passes beside; Unity's Raycast tests the
			// line itself.
			Vector3 end = origin + direction.normalized * distance;
			foreach (Collider c in Engine.Objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.isTrigger)) {
				Bounds b = c.bounds;
				bool inside = origin.x > b.min.x && origin.x < b.max.x && origin.y > b.min.y && origin.y < b.max.y;
				Bounds ray = new Bounds((origin + end) * 0.5f, new Vector3(Math.Abs(end.x - origin.x), Math.Abs(end.y - origin.y), 0));
				if (!inside && Overlap(ray, b)) return true;
			}
			return false;
		}
	}
}
