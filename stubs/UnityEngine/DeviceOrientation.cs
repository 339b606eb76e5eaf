// Stand-in for the Unity engine's DeviceOrientation.
namespace UnityEngine
{
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
}
