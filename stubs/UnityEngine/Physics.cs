// Stand-in for UnityEngine's physics types (Unity engine): there is no physics world, so nothing collides and Raycast finds nothing.
namespace UnityEngine
{
	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool useGravity { get; set; } = true;
	}

	public class Collision
	{
		public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
	}

	public struct ContactPoint
	{
		public Collider otherCollider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public struct RaycastHit
	{
		public float distance { get; internal set; }
	}

	public struct WheelHit
	{
		public Vector3 normal { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default;
			return false;
		}
	}
}
