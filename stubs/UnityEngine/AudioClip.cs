// Stand-in for the Unity engine's AudioClip: sounds do not exist here, a clip is a blank
// placeholder known by its name and length in seconds.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Placeholder(string name, float length) { return new AudioClip { name = name, length = length }; }
	}
}
