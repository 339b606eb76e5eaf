// Stand-in for the Unity engine's Resources: assets the host registered with Player.RegisterResource.
namespace UnityEngine
{
	public class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			return Player.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}
}
