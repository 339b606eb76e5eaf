// Stand-in for 2D Toolkit's tk2dSpriteDefinition: the name and placeholder size of a sprite.
using UnityEngine;

public class tk2dSpriteDefinition {
	public string name;
	public Vector3 size;

	public tk2dSpriteDefinition(string name, Vector3 size) {
		this.name = name;
		this.size = size;
	}

	// Local bounds, centred on the sprite's origin.
	public Bounds GetBounds() {
		return new Bounds(Vector3.zero, size);
	}
}
