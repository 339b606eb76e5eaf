using UnityEngine;

public partial class Dunk_Steam {
	// Shows the cover at opacity o (0 clear, 1 opaque).
	public void setOpacity(float o){
		sprite.alpha = o;
	}
}
