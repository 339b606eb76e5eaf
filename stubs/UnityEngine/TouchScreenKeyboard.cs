// Stand-in for the Unity engine's on-screen keyboard: Open shows one; the host types into it with
// TouchScreenKeyboard.Type, which finishes it.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text;
		public bool done, active, secure;
		public TouchScreenKeyboardType type;

		static TouchScreenKeyboard open;

		public static bool visible { get { return open != null && open.active; } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			open = new TouchScreenKeyboard { text = text ?? "", type = keyboardType, secure = secure, active = true };
			return open;
		}

		// Host side: types text into the open keyboard and presses Done. False when none is open.
		public static bool Type(string text)
		{
			if (!visible || open.done) return false;
			open.text = text;
			open.done = true;
			open.active = false; // the keyboard closes when Done is pressed
			return true;
		}
	}
}
