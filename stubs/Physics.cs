// Stand-in for Unity's engine (UnityEngine): bodies, colliders, wheels, ray casts and the nav-mesh agent.
// No physics is simulated: these hold what scripts and the host write (the host plays the physics).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public bool isKinematic;
		// Every AddForce, for the host to read.
		public readonly List<Vector3> forces = new List<Vector3>();
		public void AddForce(Vector3 force, ForceMode mode) => forces.Add(force);
	}

	public class Collider : Component
	{
		// The box that ray casts test, centred on the object; the host sets it.
		public Vector3 size;
	}

	public struct WheelFrictionCurve
	{
		public float extremumValue, asymptoteValue, stiffness;
		public override string ToString() => $"(extremum {extremumValue}, asymptote {asymptoteValue}, stiffness {stiffness})";
	}

	public class WheelCollider : Collider
	{
		public float rpm, radius, suspensionDistance, motorTorque, brakeTorque, steerAngle;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest active collider box the ray enters within distance; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (var c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 min = c.transform.position - c.size * 0.5f, max = c.transform.position + c.size * 0.5f;
				float near = 0, far = distance;
				bool inside = true;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					inside &= o[i] >= lo[i] && o[i] <= hi[i];
					if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (c.size.magnitude == 0 || inside || near > far || near >= best) continue;
				best = near;
				hitInfo = new RaycastHit { point = origin + d * near, collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}
}
