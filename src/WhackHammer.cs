/*
 * On its first clip end, a hammer standing on a WhackHammerPosition.posList spot (Vector3 == is
 * approximate) raises impact once per match. It then plays the reverse clip from frame 0, and the
 * end of that clip destroys it.
 */
using UnityEngine;

public class WhackHammer : MonoBehaviour {

	public tk2dAnimatedSprite sprite;
	public int reverseAnimationID;

	bool comingBack = false;
	
	public event System.Action impact;

	// Use this for initialization
	void Awake () {
		sprite.clipCompleted += animationComplete;
	}

	void animationComplete(tk2dAnimatedSprite sprite, int clip){
		if(comingBack){
			Destroy(gameObject);
			return;
		}

		foreach(Vector3 pos in WhackHammerPosition.posList){
			if(pos == gameObject.transform.position){
				if(impact != null){
					impact();
				}
			}
		}

		sprite.spriteAnimator.PlayFromFrame(reverseAnimationID, 0);
		comingBack = true;
	}

}
