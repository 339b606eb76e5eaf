using UnityEngine;

/// <summary>
/// One point of a path: where it is, its in and out handles (relative), and the path's width there.
/// </summary>
public class ControlPoint {
	public Vector3 position;
	public Vector2 inHandle, outHandle;
	public float width;

	public ControlPoint(Vector3 position, Vector2 inHandle, Vector2 outHandle, float width){
		this.position = position;
		this.inHandle = inHandle;
		this.outHandle = outHandle;
		this.width = width;
	}
}
