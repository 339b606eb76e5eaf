/*
 * Destroys the splash once its default animation's normalized time reaches 100, a hundred clip
 * lengths.
 */
using UnityEngine;
using System.Collections;

public class Whack_CoffeeSplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(dispose ());
	}
	
	private IEnumerator dispose(){
		while(animation[animation.clip.name].normalizedTime < 100){
			yield return null;
		}
		Destroy (gameObject);
	}
}
