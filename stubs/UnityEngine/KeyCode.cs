// Stand-in for the Unity engine's KeyCode: the mouse buttons the project passes around.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }
}
