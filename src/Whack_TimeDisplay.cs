/*
 * Counts a four-digit clock down once per second from start to 10, drawing each value with
 * setDisplay. deltaAccum is cleared once, just before 10 is shown. Start counts from 20, so 10
 * appears after 10 s.
 */
using UnityEngine;
using System.Collections;

public partial class Whack_TimeDisplay : MonoBehaviour {

	public tk2dSprite h1, h2, m1, m2, mer;

	// Use this for initialization
	void Start () {
		StartCoroutine (countDown(20));
	}

	protected IEnumerator countDown(int start){
		setDisplay (start);

		bool passedThreshold = false;

		while(start-- > 10){
			if(!passedThreshold && start <= 10){
				passedThreshold = true;
				ACMEAccelerometer.inst.deltaAccum	= 0;
			}

			yield return new WaitForSeconds(1f);
			setDisplay(start);
		}

	}
}
