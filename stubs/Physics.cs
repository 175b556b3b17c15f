// Stand-in for the Unity engine's physics and navigation (not Unity itself): colliders are spheres of
// radius around their object, and a NavMeshAgent walks straight to its destination (see Scene.Frame).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest collider in front of the ray's origin within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in Scene.Live<Collider>())
			{
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float off = Vector3.Dot(toCentre, toCentre) - along * along;
				if (off > c.radius * c.radius) continue;
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if (distance < 0 || distance > maxDistance) continue;
				maxDistance = distance;
				hitInfo.point = ray.origin + ray.direction * distance;
				hit = true;
			}
			return hit;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		internal Vector3? destination;

		public void SetDestination(Vector3 target) { destination = target; }
	}
}
