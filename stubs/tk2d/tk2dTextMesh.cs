// Stand-in for 2D Toolkit's tk2dTextMesh: a text label that keeps its text and colour.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}
