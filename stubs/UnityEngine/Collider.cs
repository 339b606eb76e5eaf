// Stand-in for the Unity engine's Collider: a component that can be hit; its world box is `bounds`.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
}
