/*
 * Runs Whack. Start gathers every object tagged WhackButton and pops them one at a time, every 15
 * frames, through showButtons. Static counters track hits and player errors. addDamage turns hits
 * into the shared damageState that new clocks take on, and missedTarget counts errors and ducks
 * the music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// controls the Whack! minigame
public class Whack_Controller : MinigameController {
	public static int damageHitPoints;
	private List<WhackButton> whackButtons;

	// counter for how many times the player loses
	public static int playerErrorCount = 0;

	public static bool blocked = false;
	public static bool clockDestroyed = false;

	public static void addDamage(){
		damageHitPoints++;
		
		// One hit gives DAMAGE_ALMOST, two or more DAMAGE_GONE.
		if(damageHitPoints == 1){
			damageState = SimoneDamageState.DAMAGE_ALMOST;
		}
		else if(damageHitPoints >=2){
			damageState = SimoneDamageState.DAMAGE_GONE;
		}
	}

	public void Start(){
		whackButtons = new List<WhackButton>();

		GameObject[] array = GameObject.FindGameObjectsWithTag("WhackButton");

		foreach(GameObject obj in array){
			whackButtons.Add(obj.GetComponent<WhackButton>());
		}

		// Clears the accelerometer total so motion before the game does not count toward a strong
		// press.
		ACMEAccelerometer.inst.deltaAccum = 0;

		StartCoroutine(showButtons());

	}
	
	private IEnumerator showButtons(){

		int i = 0;
		int j = 0;

		while(true){
			i++;
			// Every 15th frame the next usable button pops, and null or disabled entries are
			// skipped; with 4 buttons, pops land near frames 15, 30, 45 and 60. At least one
			// tagged button is needed, since index 0 is read first.
			if(i == 15){
				i = 0;
				
				WhackButton obj = whackButtons[j];
				while(obj == null || obj.GetComponent<InputResponder>().enabled == false){
					j++;
					if(j >= whackButtons.Count){
						yield break;
					}

					obj = whackButtons[j];
				}
			
				SoundManager.playSound(SoundManager_Whack.inst_whack.sndCoffee);

				whackButtons[j].alarmPop();

				j++;
			
				if(j >= whackButtons.Count){
					yield break;
				}
			
			}
			yield return null;
		}
	}
	
	public static void missedTarget(){
		playerErrorCount++;

		// From ERROR_THRESHOLD on, each miss sets the singleton damage display to DAMAGE_ALMOST.
		if(playerErrorCount >= Minigame.ERROR_THRESHOLD){
			SimoneDamageState.inst.SetDamageState(SimoneDamageState.DAMAGE_ALMOST);
		}

		// Stopping first keeps two fades from overlapping before this 2 s fade to MINIMUM_VOLUME.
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
	}
}
