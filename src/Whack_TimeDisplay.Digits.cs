using UnityEngine;
using System.Collections;

public partial class Whack_TimeDisplay {
	// Shake total (ACMEAccelerometer.deltaAccum) from which a press smashes.
	public static float ACCUM_THRESHOLD = 2f;

	/// <summary>
	/// Shows num seconds as minutes and seconds: 20 gives 00:20.
	/// </summary>
	protected virtual void setDisplay(int num){
		int h = num / 60;
		int m = num % 60;

		setSpriteAndShow(h1, intSpriteFormat(h / 10));
		setSpriteAndShow(h2, intSpriteFormat(h % 10));
		setSpriteAndShow(m1, intSpriteFormat(m / 10));
		setSpriteAndShow(m2, intSpriteFormat(m % 10));
	}

	protected void setSpriteAndShow(tk2dSprite sprite, string name){
		sprite.SetSprite(name);
		sprite.renderer.enabled = true;
	}

	// The timer's sprite for a digit: 7 gives "TaltosMinigame_Timer_7_0001".
	protected string intSpriteFormat(int digit){
		return "TaltosMinigame_Timer_" + digit + "_0001";
	}

	/// <summary>
	/// Fades the sprite out, swaps it for name and fades it back in, time seconds in all.
	/// </summary>
	protected void crossfadeSprite(tk2dSprite sprite, string name, float time){
		StartCoroutine(crossfade(sprite, name, time));
	}

	private IEnumerator crossfade(tk2dSprite sprite, string name, float time){
		float rate = 2f / time;
		while(sprite.alpha > 0){
			sprite.alpha = Mathf.MoveTowards(sprite.alpha, 0, rate * Time.deltaTime);
			yield return null;
		}
		setSpriteAndShow(sprite, name);
		while(sprite.alpha < 1){
			sprite.alpha = Mathf.MoveTowards(sprite.alpha, 1, rate * Time.deltaTime);
			yield return null;
		}
	}
}
