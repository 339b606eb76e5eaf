using UnityEngine;

/// <summary>
/// How damaged a clock looks. inst is the latest clock awakened. looks[n] is shown for state n,
/// the others hidden.
/// </summary>
public class SimoneDamageState : MonoBehaviour {
	public const int DAMAGE_NONE = 0;
	public const int DAMAGE_ALMOST = 1;
	public const int DAMAGE_GONE = 2;

	public static SimoneDamageState inst;
	public GameObject[] looks = new GameObject[0];
	public int state = DAMAGE_NONE;

	void Awake(){
		inst = this;
	}

	public void SetDamageState(int st){
		state = st;
		for(int i = 0; i < looks.Length; i++){
			if(looks[i] != null)
				looks[i].SetActive(i == st);
		}
	}
}
