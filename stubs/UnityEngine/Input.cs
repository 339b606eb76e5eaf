// Stand-in for the Unity engine's Input: the host sets the mouse (one touch), the accelerometer and
// the typed characters. Button Down/Up hold for the frame after the change: Player.Step calls
// NextFrame at the end of each frame to clear them.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static string inputString = "";

		static bool held, pressed, released;

		// Host side: press (true) or release (false) the one mouse button / finger.
		public static void SetMouseButton(bool down)
		{
			if (down == held) return;
			held = down;
			if (down) pressed = true;
			else released = true;
		}

		// Called by the frame loop at the end of a frame.
		public static void NextFrame() { pressed = released = false; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
	}
}
