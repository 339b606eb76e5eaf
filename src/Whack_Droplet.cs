/*
 * While moving, drifts away from x = 0 at a speed proportional to the parent's x scale minus 1,
 * per clip length; a parent scale of 1 gives no drift.
 */
using UnityEngine;

public class Whack_Droplet : MonoBehaviour {

	public bool moving = false;

	private void Start(){
	}
	void Update(){
		if(moving){
			transform.position = new Vector3(transform.position.x + 10f*Mathf.Sign(transform.position.x)*(transform.parent.transform.localScale.x - 1)*(Time.deltaTime/(animation.clip.length)), transform.position.y, transform.position.z);
		}
	}
}
