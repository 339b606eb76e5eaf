/*
 * On impact, spawns the smoke prefab of the Monte_CupShuffler on its direct parent at the fist's
 * position, so the fist has to be a child of that shuffler's object.
 */
using UnityEngine;

public class Monte_Fist : MonoBehaviour {

	public void impact(){
		Monte_CupShuffler shuffler = gameObject.transform.parent.gameObject.GetComponent<Monte_CupShuffler>();
		GameObject smokePrefab = shuffler.smokePrefab;

		GameObject puff = Instantiate (smokePrefab) as GameObject;
		puff.transform.position = gameObject.transform.position;
	}

}
