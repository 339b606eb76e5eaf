/*
 * A clock character used by the minigames. setEmotion plays the face clip for NORMAL or WORRIED,
 * and setDamageState passes the state to a SimoneDamageState that must be on the same object.
 * blowUp spawns a gears effect; when its animation ends, the clock may leave a grave and is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class Whack_Clock : MonoBehaviour {
	public GameObject gearsPrefab;
	public GameObject gravePrefab;
	// Faces: the clock's animated sprite plays the clip of that name.
	public const int NORMAL = 0, WORRIED = 1;
	public string[] emotionClips = {"normal", "worried"};
	public int emotion = NORMAL;
	// Whether blowing up leaves a grave (Monte clears it for a won round).
	public bool showGrave = true;

	private void Awake(){
		
	}

	public void setDamageState(int st){
		SimoneDamageState damageState = gameObject.GetComponent<SimoneDamageState>();
		damageState.SetDamageState(st);
	}

	public void setEmotion(int e){
		emotion = e;
		tk2dAnimatedSprite face = GetComponent<tk2dAnimatedSprite>();
		// An out-of-range index or a missing sprite still records the emotion but plays nothing.
		if(face != null && e >= 0 && e < emotionClips.Length)
			face.Play(emotionClips[e]);
	}

	/// <summary>
	/// The parameter hides the showGrave field, so whether a grave appears depends on the argument
	/// alone.
	/// </summary>
	public void blowUp(bool showGrave){
		StartCoroutine(blowUpAfter(0, showGrave));
	}
	IEnumerator blowUpAfter(float delay, bool showGrave){
		yield return new WaitForSeconds(delay);

		GameObject obj = Instantiate (gearsPrefab) as GameObject;
		// Gears are placed at z -0.5, in front of the clock.
		obj.transform.position = new Vector3(transform.position.x, transform.position.y, -0.5f);
		obj.GetComponent<tk2dAnimatedSprite>().animationCompleted += (s, n) => {
			if(showGrave){
				GameObject grave = Instantiate(gravePrefab) as GameObject;
				grave.transform.position = gameObject.transform.position;
			}

			// The clock lives until the gears animation ends, and only then is it destroyed.
			Destroy (gameObject);
		};
	}
}
