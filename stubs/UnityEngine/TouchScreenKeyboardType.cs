// Stand-in for the Unity engine's TouchScreenKeyboardType.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
}
