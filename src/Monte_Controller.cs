/*
 * Monte's rules, all static. hitClock ducks the music and worries the prize. missedTarget counts
 * errors and, from ERROR_THRESHOLD on, may reveal the clock depending on the cup the player chose.
 * Both read the shuffler through Monte_CupShuffler.instance.
 */
using UnityEngine;

public class Monte_Controller : MinigameController {
	private static int playerErrorCount = 0;

	public override void Awake(){
		base.Awake();
	}

	public static void hitClock(){
		// Stops any running volume tween first so this 2 s fade to MINIMUM_VOLUME is not fought by
		// another; SoundManager.setVolume receives each step.
		iTween.Stop(SoundManager.inst.gameObject);
		iTween.ValueTo (SoundManager.inst.gameObject, iTween.Hash (
			"from", SoundManager.inst.audio.volume, 
			"to", MINIMUM_VOLUME, 
			"onupdate", "setVolume", 
			"time", 2, 
			"easetype", iTween.EaseType.linear,
			"oncompletetarget", SoundManager.inst.gameObject,
			"oncomplete", "onMusicFinish"
			));
		
		Monte_CupShuffler.instance.prize.setEmotion (Whack_Clock.WORRIED);
		// XOR toggles, so a second call with the same clockState restores the earlier damageState.
		damageState ^= Monte_CupShuffler.instance.clockState;
		
		SoundManager_Monte.inst_monte.audio.Stop();
	}

	public static void missedTarget(){
		playerErrorCount++;
		
		if(playerErrorCount >= Minigame.ERROR_THRESHOLD){
			Monte_CupShuffler.instance.prize.setEmotion(Whack_Clock.WORRIED);
			
			// Choice 0 always reveals; 1 reveals for CUP1 or CUP2, 2 for CUP1 or CUP3, 3 for CUP2
			// or CUP3; any other value keeps true.
			bool revealClock = true;
			if(Monte_CupShuffler.instance.userChoice == 0){
				revealClock = true;
			}
			else if(Monte_CupShuffler.instance.userChoice == 1){
				revealClock = Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP1
					|| Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP2;
			}
			else if(Monte_CupShuffler.instance.userChoice == 2){
				revealClock = Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP1 
					|| Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP3;
			}
			else if(Monte_CupShuffler.instance.userChoice == 3){
				revealClock = Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP2
					|| Monte_CupShuffler.instance.clockState == Monte_CupShuffler.CUP3;
			}
			
			if(revealClock){
				// The reveal time grows 0.2 per error: 3 errors give 1.2.
				Monte_Stranger.instance.revealClock(.6f + (0.2f * playerErrorCount));
			}
		}
	}


}
