// Stand-in for the Unity engine (UnityEngine): physics with axis-aligned boxes (rotation ignored),
// the CharacterController, rigidbodies, Raycast and CheckSphere.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		internal virtual Vector3 Extents
		{
			get { return Vector3.zero; }
		}

		internal Vector3 Min
		{
			get { return this.transform.position + this.center - this.Extents; }
		}

		internal Vector3 Max
		{
			get { return this.transform.position + this.center + this.Extents; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Extents
		{
			get { return this.size / 2; }
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;

		public GameObject gameObject
		{
			get { return this.collider.gameObject; }
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		public bool isGrounded;
		HashSet<Collider> triggersInside = new HashSet<Collider>();

		internal override Vector3 Extents
		{
			get { return new Vector3(this.radius, this.height / 2, this.radius); }
		}

		/// <summary>
		/// Moves along y, x, then z, each stopped at the face of a solid box; sends
		/// OnControllerColliderHit for each box met and OnTriggerEnter to triggers newly entered.
		/// </summary>
		public void Move(Vector3 motion)
		{
			List<Collider> hits = new List<Collider>();
			List<Collider> solids = Physics.Solids(this.transform, ~0);
			this.isGrounded = false;
			foreach (int axis in new int[] { 1, 0, 2 })
			{
				float delta = motion[axis];
				Collider blocker = null;
				foreach (Collider c in solids)
				{
					if (!Physics.Overlap(this, c, axis))
					{
						continue;
					}
					if (delta > 0 && this.Max[axis] <= c.Min[axis] + Physics.skin && this.Max[axis] + delta > c.Min[axis])
					{
						delta = c.Min[axis] - this.Max[axis];
						blocker = c;
					}
					else if (delta < 0 && this.Min[axis] >= c.Max[axis] - Physics.skin && this.Min[axis] + delta < c.Max[axis])
					{
						delta = c.Max[axis] - this.Min[axis];
						blocker = c;
					}
				}
				Vector3 p = this.transform.position;
				p[axis] += delta;
				this.transform.position = p;
				if (blocker != null)
				{
					hits.Add(blocker);
					this.isGrounded |= axis == 1 && motion.y < 0;
				}
			}
			foreach (Collider c in hits)
			{
				Host.SendToObject(this.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c });
			}
			HashSet<Collider> inside = new HashSet<Collider>();
			foreach (Collider c in Host.Live<Collider>())
			{
				if (c.isTrigger && c.enabled && Physics.Overlap(this, c, -1))
				{
					inside.Add(c);
					if (!this.triggersInside.Contains(c))
					{
						Host.SendToObject(c.gameObject, "OnTriggerEnter", this);
					}
				}
			}
			this.triggersInside = inside;
		}
	}

	public enum ForceMode
	{
		Force = 0,
		VelocityChange = 2
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			this.velocity += mode == ForceMode.VelocityChange ? force : force * (Time.deltaTime / this.mass);
		}

		/// <summary>Gravity and velocity move the body; it stops on a solid box below.</summary>
		internal void Step()
		{
			if (this.isKinematic)
			{
				return;
			}
			this.velocity += Physics.gravity * Time.deltaTime;
			Vector3 move = this.velocity * Time.deltaTime;
			Collider own = this.GetComponent<Collider>();
			if (own != null && own.enabled && move.y < 0)
			{
				foreach (Collider c in Physics.Solids(this.transform, ~0))
				{
					if (Physics.Overlap(own, c, 1) && own.Min.y >= c.Max.y - Physics.skin && own.Min.y + move.y < c.Max.y)
					{
						move.y = c.Max.y - own.Min.y;
						this.velocity.y = 0;
					}
				}
			}
			this.transform.position += move;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal const float skin = 0.001f;

		/// <summary>Enabled, non-trigger colliders on the mask's layers, outside the hierarchy of self.</summary>
		internal static List<Collider> Solids(Transform self, int layerMask)
		{
			return Host.Live<Collider>().FindAll(c =>
				c.enabled && !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0
				&& (self == null || c.transform.root != self.root));
		}

		/// <summary>Whether two boxes overlap on every axis but the one given.</summary>
		internal static bool Overlap(Collider a, Collider b, int exceptAxis)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				if (axis != exceptAxis && (a.Max[axis] <= b.Min[axis] + skin || a.Min[axis] >= b.Max[axis] - skin))
				{
					return false;
				}
			}
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Solids(null, layerMask))
			{
				float near = 0, far = maxDistance;
				int nearAxis = -1;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					if (ray.direction[axis] == 0)
					{
						if (ray.origin[axis] < c.Min[axis] || ray.origin[axis] > c.Max[axis])
						{
							far = -1;
						}
						continue;
					}
					float t1 = (c.Min[axis] - ray.origin[axis]) / ray.direction[axis];
					float t2 = (c.Max[axis] - ray.origin[axis]) / ray.direction[axis];
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						nearAxis = axis;
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= hitInfo.distance && (hitInfo.collider == null || near < hitInfo.distance))
				{
					Vector3 normal = Vector3.zero;
					if (nearAxis >= 0)
					{
						normal[nearAxis] = -Math.Sign(ray.direction[nearAxis]);
					}
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(near), normal = normal, distance = near };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{
			return Solids(null, layerMask).Exists(c =>
			{
				Vector3 d = Vector3.zero;
				for (int axis = 0; axis < 3; axis++)
				{
					d[axis] = Math.Max(0, Math.Max(c.Min[axis] - position[axis], position[axis] - c.Max[axis]));
				}
				return d.magnitude <= radius;
			});
		}
	}
}
