using UnityEngine;
using System.Collections;

public class Dunk_TimeDisplay : Whack_TimeDisplay {
	public GameObject steamPrefab;

	public tk2dSprite colon;

	private bool timerShown = false;

	// Hits scored this game, and how far the display sinks for each.
	public int totalScore = 0;
	public float driftStep = .5f;

	/// <summary>
	/// Counts a hit and lets off a puff of steam where the ball struck.
	/// </summary>
	public void registerHit(Vector3 position){
		totalScore++;
		if(steamPrefab != null)
			Instantiate(steamPrefab, position, Quaternion.identity);
	}

	/// <summary>
	/// Sinks the display to driftStep per point below y, over a second.
	/// </summary>
	public void drift(float score, float y){
		iTween.MoveTo(gameObject, iTween.Hash("y", y - score * driftStep, "time", 1f, "easetype", "easeOutQuad"));
	}
	
	/// <summary>
	/// Switches from the alarm face to a 100-second timer. The first setDisplay call still uses the
	/// alarm layout, because timerShown turns true only after the 1.5 s fade.
	/// </summary>
	public void switchToTimer(){

		colon.SetSprite ("TaltosMinigame_Timer_colon_0001");

		StartCoroutine (hideAndShowDisplay ());
		
		crossfadeSprite(mer, "TaltosMinigame_Timer_am_0001", .7f);
		
		StartCoroutine(countDown (100));
	}
	
	/// <summary>
	/// At 1.5 per second, the old digits fade out within about 0.67 s of the 1.5 s wait. The new
	/// digits reach full alpha inside the 0.75 s that follows.
	/// </summary>
	private IEnumerator hideAndShowDisplay(){
		float t = 0;
		while(t < 1.5f){
			
			t += Time.deltaTime;
			
			h2.alpha = Mathf.MoveTowards (h2.alpha, 0, 1.5f * (Time.deltaTime*1));
			m2.alpha = Mathf.MoveTowards (m2.alpha, 0, 1.5f * (Time.deltaTime*1));
			colon.alpha = Mathf.MoveTowards (colon.alpha, 0, 1.5f * (Time.deltaTime*1));	
			
			yield return null;
		}
		
		timerShown = true;
		
		Dunk_Stranger.inst.StartCoroutine(Dunk_Stranger.inst.waitToHideSteam());
		// Show SimTimer after hiding previous countdown.
		t = 0;
		while (t < .75f) {
			
			t += Time.deltaTime;

			h1.alpha = Mathf.MoveTowards (h1.alpha, 1, 1.5f * (Time.deltaTime * 1));
			m1.alpha = Mathf.MoveTowards (m1.alpha, 1, 1.5f * (Time.deltaTime * 1));
			h2.alpha = Mathf.MoveTowards (h2.alpha, 1, 1.5f * (Time.deltaTime * 1));
			m2.alpha = Mathf.MoveTowards (m2.alpha, 1, 1.5f * (Time.deltaTime * 1));
			
			yield return null;
		}
		
	}
	
	/// <summary>
	/// In timer mode num is seconds: 100 gives 01:40. In alarm mode the time counts toward 11:59:
	/// num 20 gives h 11 and m 39.
	/// </summary>
	protected override void setDisplay(int num){
		if(timerShown){
			int h = num / 60;
			int m = num % 60;
			
			setSpriteAndShow(h1, intSpriteFormat(h/10));
			setSpriteAndShow(h2, intSpriteFormat(h%10));
			setSpriteAndShow(m1, intSpriteFormat(m/10));
			setSpriteAndShow(m2, intSpriteFormat(m%10));
		}
		else {
			// Beyond 11 minutes of num, h goes negative.
			int h = 11 - num / 60;
			int m = 59 - num % 60;

			colon.alpha = 1;
			colon.renderer.enabled = true;

			if(num % 20 <= 15 && num > 10){
				colon.SetSprite("TaltosMinigame_Timer_colon_00" + (60 - num));
			}
			else if(num % 20 <= 16 && num > 10){
				colon.SetSprite("TaltosMinigame_Timer_colon_0001");
			}
			else if(num%20 >= 15 && num > 10){
				colon.SetSprite ("TaltosMinigame_Timer_colon_000" + (1 + (num-10)%30));
			}
			else {
				colon.SetSprite("TaltosMinigame_Timer_colon_0001");
			}

			setSpriteAndShow(h1, "TaltosMinigame_Colon_Base_000" + h/10);
			setSpriteAndShow(h2, "TaltosMinigame_Colon_Base_000" + h%10);
			setSpriteAndShow(m1, "TaltosMinigame_Colon_Base_000" + m/10);
			setSpriteAndShow(m2, "TaltosMinigame_Colon_Base_000" + m%10);
		}
	}
}
