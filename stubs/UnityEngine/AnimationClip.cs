// Stand-in for the Unity engine's AnimationClip: a named clip of a length in seconds (no curves).
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}
}
