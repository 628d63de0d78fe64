// Stand-in for the Unity engine, not Unity's code: colliders as spheres, the sphere cast, bodies
// pushed by impulses, and the navigation agent that walks straight to its destination.

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// An impulse changes the velocity at once; the mass is 1.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}

		void Update()
		{
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Rigidbody rigidbody { get { return collider.GetComponent<Rigidbody>(); } }
	}

	public static class Physics
	{
		/// <summary>
		/// Sweeps a sphere along the direction and reports the nearest active collider of the
		/// layers in the mask, passing over one that holds the origin.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(Collider collider in Engine.ActiveColliders())
			{
				if((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction.normalized);
				float reach = radius + collider.radius;
				float apart = toCentre.magnitude * toCentre.magnitude - along * along;
				if(toCentre.magnitude <= collider.radius || along < 0 || apart > reach * reach)
					continue;
				float distance = along - System.MathF.Sqrt(reach * reach - apart);
				if(distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// Walks its object in a straight line toward the destination, facing the way it goes, until
	/// within stoppingDistance. Stop holds it until Resume.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			if(!enabled)
				return false;
			destination = target;
			return true;
		}

		public void Stop()
		{
			stopped = true;
		}

		public void Resume()
		{
			stopped = false;
		}

		void Update()
		{
			if(stopped || destination == null)
				return;
			Vector3 way = destination.Value - transform.position;
			if(way.magnitude <= stoppingDistance || way.magnitude == 0)
				return;
			transform.rotation = Quaternion.LookRotation(way);
			transform.position = transform.position + way.normalized * System.MathF.Min(speed * Time.deltaTime, way.magnitude);
		}
	}
}
