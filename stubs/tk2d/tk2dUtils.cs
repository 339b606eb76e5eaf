// Stand-in for the tk2d utility tk2dUtils: world bounds of an object's placeholder sprites.
using UnityEngine;

public static class tk2dUtils {
	// The bounds enclosing the object's sprites and its children's; empty at the object when none.
	public static Bounds GetBounds(GameObject obj) {
		Bounds bounds = new Bounds(obj.transform.position, Vector3.zero);
		bool first = true;
		foreach (tk2dSprite sprite in obj.GetComponentsInChildren<tk2dSprite>()) {
			Bounds b = sprite.GetCurrentSpriteDef().GetBounds();
			b.center += sprite.transform.position;
			if (first) bounds = b; else bounds.Encapsulate(b);
			first = false;
		}
		return bounds;
	}
}
