/*
 * Loops forever through a fixed run of setText values on a FlipDisplay. It sets flipTime to 0.25
 * and calls fastFlip both before and after a setText. One cycle takes 12.1 s of waits.
 */
using UnityEngine;
using System.Collections;

public class FlipDisplayTest : MonoBehaviour {

	public FlipDisplay flip;

	// Use this for initialization
	void Start () {
		StartCoroutine(flipLoop ());
	}
	
	IEnumerator flipLoop(){
		while(true){
			flip.setText("1");
			yield return new WaitForSeconds(0.1f);
			flip.flipTime = 0.25f;
			flip.setText ("10"); 
			yield return new WaitForSeconds (3f);
			flip.fastFlip();
			flip.setText ("9");
			yield return new WaitForSeconds (3f);
			flip.setText ("8");
			flip.fastFlip();
			yield return new WaitForSeconds (3f);
			flip.setText ("7");
			yield return new WaitForSeconds (1f);
			flip.flipTime = 0.25f;
			flip.setText ("72");
			yield return new WaitForSeconds (2f);
		}
	}
}
