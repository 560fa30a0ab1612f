// Stand-in for the Unity engine: plain physics. Awake, non-kinematic bodies fall and move each frame;
// a moving body's sphere or box is tested against every other collider, and the first frame of an
// overlap sends OnTriggerEnter (triggers) or OnCollisionEnter with a bounce (solids). Raycasts test
// spheres and boxes on the mask's layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		internal bool mbSleeping;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			mbSleeping = false;
			switch (mode)
			{
			case ForceMode.Force: velocity += force * (Time.deltaTime / mass); break;
			case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		/// <summary>
		/// Ignores mode and always adds torque × deltaTime / mass, the Force case, unlike Unity,
		/// which honours each ForceMode as AddForce does.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque * (Time.deltaTime / mass); }
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }

		/// <summary>Stops the body until WakeUp or a new force.</summary>
		public void Sleep()
		{
			mbSleeping = true;
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
		}

		public void WakeUp() { mbSleeping = false; }
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f;
		public float staticFriction = 0.6f;
		public float bounciness;
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;

		internal abstract Vector3 WorldCenter { get; }

		/// <summary>The point of this collider nearest to p (p itself when inside).</summary>
		internal abstract Vector3 ClosestPoint(Vector3 p);

		/// <summary>Distance along the ray to the surface, or -1.</summary>
		internal abstract float Intersect(Ray ray);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override Vector3 WorldCenter
		{
			get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); }
		}

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 d = p - WorldCenter;
			return d.magnitude <= WorldRadius ? p : WorldCenter + d.normalized * WorldRadius;
		}

		internal override float Intersect(Ray ray)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction);
			float c = oc.sqrMagnitude - WorldRadius * WorldRadius;
			float disc = b * b - c;
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			// A ray that starts inside the sphere reports its exit point here, whereas Unity's
			// Raycast does not hit a collider that contains the ray's origin.
			if (t < 0) t = -b + (float)Math.Sqrt(disc);
			return t;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 WorldCenter
		{
			get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); }
		}

		internal Vector3 HalfExtents
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		/// <summary>p in the box's own axes, measured from its centre.</summary>
		internal Vector3 ToLocal(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - WorldCenter); }

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 d = ToLocal(p), h = HalfExtents;
			Vector3 c = new Vector3(Mathf.Clamp(d.x, -h.x, h.x), Mathf.Clamp(d.y, -h.y, h.y), Mathf.Clamp(d.z, -h.z, h.z));
			return WorldCenter + transform.rotation * c;
		}

		/// <summary>The outward normal of the face nearest to a point inside the box.</summary>
		internal Vector3 NearestFaceNormal(Vector3 p)
		{
			Vector3 d = ToLocal(p), h = HalfExtents;
			float px = h.x - Math.Abs(d.x), py = h.y - Math.Abs(d.y), pz = h.z - Math.Abs(d.z);
			Vector3 n = px <= py && px <= pz ? new Vector3(Math.Sign(d.x), 0, 0)
				: py <= pz ? new Vector3(0, Math.Sign(d.y), 0) : new Vector3(0, 0, Math.Sign(d.z));
			return transform.rotation * n;
		}

		internal override float Intersect(Ray ray)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = ToLocal(ray.origin), dir = inv * ray.direction, h = HalfExtents;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { dir.x, dir.y, dir.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			// The same holds for a box: an origin inside it gives the far face, where Unity
			// reports no hit.
			return near >= 0 ? near : far;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> msLayers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		/// <summary>Unity's built-in names keep their index; any other name gets the next one from 8 up.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			// Unity returns -1 for a name that is not defined as a layer, while this stub adds the
			// unknown name as a new layer.
			if (!msLayers.TryGetValue(layerName, out layer))
			{
				layer = 8 + msLayers.Count - 5;
				msLayers[layerName] = layer;
			}
			return layer;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<KeyValuePair<Collider, Collider>> msOverlaps = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			gravity = new Vector3(0, -9.81f, 0);
			msOverlaps.Clear();
		}

		static List<Collider> ActiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.mComponents)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled) list.Add(col);
				}
			}
			return list;
		}

		internal static void Simulate()
		{
			HashSet<KeyValuePair<Collider, Collider>> current = new HashSet<KeyValuePair<Collider, Collider>>();
			List<Collider> colliders = ActiveColliders();
			foreach (Collider body in colliders)
			{
				Rigidbody rb = body.rigidbody;
				if (rb == null || rb.isKinematic || rb.mbSleeping || body.mbDestroyed) continue;
				if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
				body.transform.position += rb.velocity * Time.deltaTime;
				foreach (Collider other in colliders)
				{
					if (other.gameObject == body.gameObject || other.mbDestroyed) continue;
					Vector3 point, normal;
					if (!Overlap(body, other, out point, out normal)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(body, other);
					current.Add(pair);
					// Only the first frame of an overlap sends a message; staying in contact or
					// separating sends nothing, unlike Unity's Stay and Exit messages.
					if (msOverlaps.Contains(pair)) continue;
					if (body.isTrigger || other.isTrigger)
					{
						body.gameObject.SendMessage("OnTriggerEnter", other);
						other.gameObject.SendMessage("OnTriggerEnter", body);
						continue;
					}
					float along = Vector3.Dot(rb.velocity, normal);
					if (along < 0)
					{
						// Only the moving body's material sets the bounce, whereas Unity combines
						// the materials of both colliders.
						float bounce = body.material != null ? body.material.bounciness : 0;
						rb.velocity -= normal * ((1 + bounce) * along);
					}
					Collision collision = new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
					// OnCollisionEnter goes to the moving body only, whereas Unity also sends it
					// to the other object.
					body.gameObject.SendMessage("OnCollisionEnter", collision);
				}
			}
			msOverlaps = current;
		}

		/// <summary>Whether body touches other; normal points from other toward body.</summary>
		static bool Overlap(Collider body, Collider other, out Vector3 point, out Vector3 normal)
		{
			SphereCollider sphere = body as SphereCollider;
			if (sphere != null)
			{
				Vector3 c = sphere.WorldCenter;
				point = other.ClosestPoint(c);
				normal = (c - point).normalized;
				if (normal == Vector3.zero)
				{
					BoxCollider box = other as BoxCollider;
					normal = box != null ? box.NearestFaceNormal(c) : (c - other.WorldCenter).normalized;
				}
				return (c - point).magnitude <= sphere.WorldRadius;
			}
			// A box body: the nearest point of the other collider to the box must lie inside the box.
			BoxCollider bodyBox = (BoxCollider)body;
			point = other.ClosestPoint(bodyBox.WorldCenter);
			point = other.ClosestPoint(bodyBox.ClosestPoint(point));
			normal = (bodyBox.WorldCenter - point).normalized;
			return (bodyBox.ClosestPoint(point) - point).magnitude < 1e-4f;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool hit = false;
			foreach (Collider c in ActiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Intersect(ray);
				if (t < 0 || t > best) continue;
				best = t;
				hit = true;
				hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(t) };
			}
			return hit;
		}
	}
}
