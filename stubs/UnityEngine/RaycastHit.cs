// Stand-in for the Unity engine's RaycastHit: what a Physics.Raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
