// Stand-in for the Unity engine: colliders, raycasts and the data of collisions. Nothing is simulated:
// a collider is an axis-aligned box at its object's world position, sized by its localScale, and the
// host sends the collision and trigger messages.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public RigidbodyInterpolation interpolation;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
	}

	public struct WheelHit
	{
		public float forwardSlip, sidewaysSlip;
	}

	public class WheelCollider : Component
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
		// What GetGroundHit reports; a test sets the slips.
		internal WheelHit groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit;
			return true;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest enabled collider on an active object that the ray meets within distance; one the
		// ray starts inside is not met.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled || !go.activeInHierarchy)
					continue;
				Vector3 centre = go.transform.position, size = go.transform.localScale;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float d = axis == 0 ? direction.x : axis == 1 ? direction.y : direction.z;
					float m = axis == 0 ? centre.x : axis == 1 ? centre.y : centre.z;
					float half = System.Math.Abs(axis == 0 ? size.x : axis == 1 ? size.y : size.z) / 2;
					if (d == 0)
					{
						if (o < m - half || o > m + half)
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (m - half - o) / d, t2 = (m + half - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near <= nearest)
				{
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
