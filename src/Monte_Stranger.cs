using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ends a Monte round. The clock (Monte_CupShuffler.prize) waits at the slot in clockState; a
/// lifted cup shows it.
/// </summary>
public class Monte_Stranger : MonoBehaviour {
	public static Monte_Stranger instance;

	public float liftHeight = 1.5f;
	public float swingTime = .4f;
	public float completeDelay = 2f;

	private int errors = 0;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Right cup: it rises, the fist swings in along the path's curve (straight down with no path),
	/// lands on the clock with a puff of smoke and smashes it, and the game is completed.
	/// </summary>
	public void success(BezierHelper path){
		Monte_Controller.hitClock();
		StartCoroutine(strike(path));
	}

	/// <summary>
	/// Wrong cup: the clock runs from the chosen cup back along the path to its own cup, and the miss
	/// is counted.
	/// </summary>
	public void fail(BezierHelper path){
		errors++;
		SoundManager.playSound(SoundManager_Monte.inst_monte.sndBuzzer);
		StartCoroutine(lose(path));
	}

	/// <summary>
	/// The cup over the clock rises over delay seconds, stays a second and comes down as slowly.
	/// </summary>
	public void revealClock(float delay){
		StartCoroutine(reveal(delay));
	}

	private IEnumerator strike(BezierHelper path){
		Monte_CupShuffler s = Monte_CupShuffler.instance;
		Vector3 spot = placePrize(s.clockState);
		yield return StartCoroutine(raise(s.cupAt(s.clockState), liftHeight, .3f));

		WhackHammer fist = Instantiate(s.fistPrefab) as WhackHammer;
		fist.sprite.playAutomatically = false;
		fist.transform.parent = s.transform;
		fist.transform.position = spot;
		if(path != null){
			// The swing has the path's shape and ends on the clock.
			List<ControlPoint> swing = Bezier3D.pointList(path.p1.position, path.t1.position, path.t2.position, path.p2.position);
			yield return StartCoroutine(follow(fist.transform, swing, spot - path.p2.position, swingTime));
			fist.transform.position = spot;
		}
		SoundManager.playSound(SoundManager_Monte.inst_monte.sndSwish);

		// WhackHammer reports impact when its clip ends on a listed spot.
		WhackHammerPosition.posList.Add(spot);
		bool hit = false;
		fist.impact += () => {
			hit = true;
			Monte_Fist mf = fist.GetComponent<Monte_Fist>();
			if(mf != null)
				mf.impact();
			else
				Instantiate(s.smokePrefab, spot, Quaternion.identity);
			SoundManager.playSound(SoundManager_Monte.inst_monte.sndDestroyClock);
			s.prize.blowUp(s.prize.showGrave);
			MinigameController.minigameCompleted(completeDelay, Minigame.MINIGAME_MONTE, errors);
		};
		fist.sprite.Play();
		while(!hit && fist != null)
			yield return null;
		WhackHammerPosition.posList.Remove(spot);
	}

	private IEnumerator lose(BezierHelper path){
		Monte_CupShuffler s = Monte_CupShuffler.instance;
		placePrize(s.clockState);
		List<ControlPoint> back = Bezier3D.pointList(path.p2.position, path.t2.position, path.t1.position, path.p1.position);
		yield return StartCoroutine(follow(s.prize.transform, back, Vector3.zero, swingTime * 2));
		placePrize(s.clockState);

		Monte_Controller.missedTarget();
	}

	private IEnumerator reveal(float delay){
		Monte_CupShuffler s = Monte_CupShuffler.instance;
		placePrize(s.clockState);
		GameObject cup = s.cupAt(s.clockState);
		yield return StartCoroutine(raise(cup, liftHeight, delay));
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(raise(cup, -liftHeight, delay));
	}

	// Puts the clock, shown, at the slot's x and y; returns where it is.
	private Vector3 placePrize(int slot){
		Whack_Clock prize = Monte_CupShuffler.instance.prize;
		Vector3 p = Monte_CupShuffler.instance.slotPosition(slot);
		prize.gameObject.SetActive(true);
		prize.transform.position = new Vector3(p.x, p.y, prize.transform.position.z);
		return prize.transform.position;
	}

	private IEnumerator raise(GameObject obj, float dy, float time){
		float done = 0;
		while(done < 1){
			float step = Mathf.Min(1 - done, time > 0 ? Time.deltaTime / time : 1);
			obj.transform.position += Vector3.up * dy * step;
			done += step;
			yield return null;
		}
	}

	// Moves obj along the points, shifted, over time seconds, keeping its z.
	private IEnumerator follow(Transform obj, List<ControlPoint> points, Vector3 shift, float time){
		for(float t = 0; t < 1; t += Time.deltaTime / time){
			Vector3 p = Bezier3D.eval(points, t) + shift;
			obj.position = new Vector3(p.x, p.y, obj.position.z);
			yield return null;
		}
	}
}
