using UnityEngine;

public class Dunk_Target : Whack_Clock {
	public float radius;
	public Dunk_TimeDisplay timeDisplay;
	// The circle a ball must cross (centre x, y and radius), kept on the target as it moves.
	public Vector3 scoreZone;
	/// <summary>
	/// Places an inactive grave at the target's spot and copies the damage state shared by
	/// Dunk_Stranger.
	/// </summary>
	void Start(){
		GameObject obj = Instantiate (gravePrefab) as GameObject;
		obj.transform.position = transform.position;
		obj.SetActive (false);

		setDamageState (Dunk_Stranger.damageState);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void updateScoreZone(){
		scoreZone = new Vector3(transform.position.x, transform.position.y, radius);
	}

	/// <summary>
	/// A ball got past: the sparks fly, the splash sounds, the clock worries, and the controller
	/// counts the impact (smoke, next position or the finale).
	/// </summary>
	public void showEffects(){
		foreach(Dunk_Spark spark in GetComponentsInChildren<Dunk_Spark>(true)){
			spark.gameObject.SetActive(true);
			spark.moving = true;
		}
		SoundManager.playSound(SoundManager_Dunk.inst_dunk.sndSplash);
		setEmotion(WORRIED);
		Dunk_Controller.impact();
	}

	// Ready for the next ball: sparks hidden and back to size, the clock calm.
	public void reset(){
		foreach(Dunk_Spark spark in GetComponentsInChildren<Dunk_Spark>(true)){
			spark.moving = false;
			if(spark.sprite != null)
				spark.sprite.transform.localScale = Vector3.one;
			spark.gameObject.SetActive(false);
		}
		setEmotion(NORMAL);
	}

	/// <summary>
	/// Draws the hit radius as a half-transparent yellow sphere in the editor.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color =new Color(1f, 1f, 0, .5f);
		Gizmos.DrawSphere(transform.position, radius);
	}
}
