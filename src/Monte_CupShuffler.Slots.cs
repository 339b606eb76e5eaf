using UnityEngine;

public partial class Monte_CupShuffler {
	public static Monte_CupShuffler instance;

	// The slots, as clockState keeps them and updatePrizePosition compares them.
	public const int CUP1 = 1, CUP2 = 2, CUP3 = 3;

	void Awake(){
		instance = this;
	}

	// Where slot n's cup stands between swaps (as snapCups places them).
	public Vector3 slotPosition(int slot){
		if(slot == CUP1) return paths[12][0].position;
		if(slot == CUP2) return paths[23][0].position;
		return paths[32][0].position;
	}

	// The cup nearest to slot n.
	public GameObject cupAt(int slot){
		Vector3 p = slotPosition(slot);
		GameObject best = cup1;
		foreach(GameObject cup in new GameObject[]{cup2, cup3}){
			if((cup.transform.position - p).sqrMagnitude < (best.transform.position - p).sqrMagnitude)
				best = cup;
		}
		return best;
	}
}
