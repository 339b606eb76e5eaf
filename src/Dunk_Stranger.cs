using UnityEngine;
using System.Collections;

/// <summary>
/// The Dunk game's stranger. damageState carries the damage the minigames share into this game
/// (Dunk_Target copies it).
/// </summary>
public class Dunk_Stranger : MonoBehaviour {
	public static Dunk_Stranger inst;
	public static int damageState = 0;

	public Dunk_Steam steam;
	public float steamDelay = 2f;

	void Awake(){
		inst = this;
		damageState = MinigameController.damageState;
	}

	/// <summary>
	/// Started once the timer shows: after steamDelay the steam cover is hidden.
	/// </summary>
	public IEnumerator waitToHideSteam(){
		yield return new WaitForSeconds(steamDelay);
		if(steam != null)
			steam.hide();
	}
}
