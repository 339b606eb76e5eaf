// Stand-in for 2D Toolkit's tk2dSlicedSprite: a placeholder sprite stretched to its dimensions.
using UnityEngine;

public class tk2dSlicedSprite : tk2dSprite {
	public Vector2 dimensions = new Vector2(50, 50);

	// The object's BoxCollider, added when it has none.
	public BoxCollider boxCollider {
		get {
			BoxCollider box = GetComponent<BoxCollider>();
			return box != null ? box : gameObject.AddComponent<BoxCollider>();
		}
	}
}
