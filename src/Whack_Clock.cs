using UnityEngine;
using System.Collections;

public class Whack_Clock : MonoBehaviour {
	public GameObject gearsPrefab;
	public GameObject gravePrefab;

	private void Awake(){
		
	}

	/// <summary>
	/// Needs a SimoneDamageState on the same object.
	/// </summary>
	public void setDamageState(int st){
		SimoneDamageState damageState = gameObject.GetComponent<SimoneDamageState>();
		damageState.SetDamageState(st);
	}

	public void blowUp(bool showGrave){
		StartCoroutine(blowUpAfter(0, showGrave));
	}
	IEnumerator blowUpAfter(float delay, bool showGrave){
		yield return new WaitForSeconds(delay);

		GameObject obj = Instantiate (gearsPrefab) as GameObject;
		// Gears spawn at z -0.5, in front of the clock. When their animation ends the clock is
		// destroyed, leaving a grave at its spot if showGrave is set.
		obj.transform.position = new Vector3(transform.position.x, transform.position.y, -0.5f);
		obj.GetComponent<tk2dAnimatedSprite>().animationCompleted += (s, n) => {
			if(showGrave){
				GameObject grave = Instantiate(gravePrefab) as GameObject;
				grave.transform.position = gameObject.transform.position;
			}

			Destroy (gameObject);
		};
	}
}
