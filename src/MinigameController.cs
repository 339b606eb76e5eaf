/*
 * Base for the minigame controllers. Awake publishes the instance in the static inst, and static
 * fields hold state the subclasses share, such as damageState and the volume floor.
 * minigameCompleted runs fadeInMusic on that instance. After the given delay, fadeInMusic drops
 * the music to MINIMUM_VOLUME and ramps it linearly to desiredVolume over 2 s. The two
 * dictionaries map Minigame ids to short and display names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MinigameController : MonoBehaviour {
	/// <summary>
	/// Points at the controller that woke last; minigameCompleted dereferences it, so a controller
	/// has to have woken first.
	/// </summary>
	public static MinigameController inst;
	/// <summary>
	/// Shared by the subclasses: Whack_Controller.addDamage sets it and Monte_Controller.hitClock
	/// toggles it with XOR.
	/// </summary>
	public static int damageState = 0;
	public static float MINIMUM_VOLUME = .3f;
	private static bool kiipComplete = false;
	private static bool enableKiipFault = false;
	public static float CurrentDelay = 0f;
	// Set by MinigamesPage: the store unlocked choosing among all games.
	public static bool randomAllowed = false;
	public static Dictionary<int, string> shortMinigameNames = new Dictionary<int, string>(){
		{Minigame.MINIGAME_WHACK, "StrangerWhack"},
		{Minigame.MINIGAME_MONTE, "MonteHammer"},
		{Minigame.MINIGAME_SIMON, "SimonSays"},
		{Minigame.MINIGAME_DUNK, "DunkingStranger"},
		{Minigame.MINIGAME_ANTONIO, "MadAntonio"}
	};
	
	public static Dictionary<int, string> miniGameNames = new Dictionary<int, string> () {
		{Minigame.MINIGAME_WHACK, "Stranger Whack"},
		{Minigame.MINIGAME_MONTE, "Monte's Hammer"},
		{Minigame.MINIGAME_SIMON, "Simon Says"},
		{Minigame.MINIGAME_DUNK, "Dunking Stranger"},
		{Minigame.MINIGAME_ANTONIO, "Mad Antonio"}
	};

	// desired volume for the game, 0 to 1
	public float desiredVolume = 1;

	private static void kiipMomentCompleted(){
		FunSDK.VPLog ("KIIP: completed momment");
	}

	private static void kiipMomentFailed(string Reason) {
		FunSDK.VPLog ("KIIP: Moment Failed: "+Reason);
	}
	private static void kiipMomentShowing(){
		kiipComplete = false;
		FunSDK.VPLog ("KIIP SHOWING");
	}

	public virtual void Awake(){
		inst = this;	
	}

	public static void minigameCompleted(float delay, int gameType, int playerErrorCount){

		inst.StartCoroutine(inst.fadeInMusic(delay));
	}

	IEnumerator fadeInMusic(float delay){
		CurrentDelay = delay;
		FunSDK.VPLog ("Delay: " + CurrentDelay);
		yield return new WaitForSeconds(delay);
		kiipComplete = true;
		SoundManager.inst.audio.volume = MINIMUM_VOLUME;
		// The tween runs on this controller's object, so onupdate calls this class's setVolume by
		// name; going from 0.3 to a desiredVolume of 1, the volume rises 0.35 per second.
		iTween.ValueTo (gameObject, iTween.Hash ("from", SoundManager.inst.audio.volume, "to", desiredVolume, 
		                                         "onupdate", "setVolume", "time", 2, "easetype", iTween.EaseType.linear, "oncomplete", "onMusicComplete"));
	}

	void setVolume(float v){
		SoundManager.inst.audio.volume = v;
	}
}
