using UnityEngine;

public class Whack_SmokePuff : MonoBehaviour {

	private float time;

	private bool started = false;

	// Use this for initialization
	void Start () {
		tk2dAnimatedSprite sprite = gameObject.GetComponent<tk2dAnimatedSprite>();
		// Lifetime is frames / (fps / maxDuration): 10 frames at 20 fps with maxDuration 1 give 0.5
		// s.
		time = sprite.GetCurrentClip().frames.Length / (sprite.GetCurrentClip().fps / sprite.GetCurrentFrame().maxDuration);

		// Scale and rise share that lifetime; Update destroys the puff when it runs out.
		iTween.ScaleTo(gameObject, iTween.Hash ("scale", new Vector3(3f, 4f, 1f), "easetype", "easeInOutBack", "time", time, "oncompletetarget", gameObject, "oncomplete", "onMotionComplete"));
		iTween.MoveTo(gameObject, iTween.Hash ("y", transform.position.y + 2f, "time", time, "islocal", true, "easetype", "easeInOutExpo"));

		started = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(started){
			time -= Time.deltaTime;	
		}
		if(time <= 0){
			Destroy(gameObject);
		}
	}
}
