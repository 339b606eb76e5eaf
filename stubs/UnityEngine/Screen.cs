// Stand-in for the Unity engine's Screen: the display size in pixels, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}
}
