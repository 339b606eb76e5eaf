// Stand-in for the Unity engine's TextMesh: a line of text drawn in the scene.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
