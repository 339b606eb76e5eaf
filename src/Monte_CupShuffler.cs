/*
 * Runs the cup game. Dismissing the start button starts play, which performs six random swaps of
 * two cups along prebuilt Bezier paths and then records in clockState which cup hides the clock. A
 * cup press after the start locks all three buttons, stores userChoice and runs end. end compares
 * the two and hands Monte_Stranger a success or a fail along one of the helper paths. Paths are
 * keyed by from and to spots, so 23 is the curve from spot 2 to spot 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Monte_CupShuffler : MonoBehaviour {
	public GameObject cup1, cup2, cup3;
	public BezierHelper path12, path13, path21, path23, path31, path32;
	/// <summary>
	/// Filled in Start from the six BezierHelpers; the moves and snapCups read it, and rearrange
	/// rewrites its end points in place.
	/// </summary>
	private Dictionary<int, List<ControlPoint>> paths;

	/// <summary>
	/// The spot 1..3 that the last swap moved to (0 before any swap); play turns it into
	/// clockState.
	/// </summary>
	private int prizePosition = 0;
	public Whack_Clock prize;

	public WhackHammer fistPrefab;
	public GameObject smokePrefab;

	/// <summary>
	/// The cup holding the clock, as a CUP constant; Monte_Controller reads it for the reveal and
	/// the damage XOR.
	/// </summary>
	public int clockState;
	/// <summary>
	/// 1..3 from the cup buttons, compared with clockState in end.
	/// </summary>
	public int userChoice;

	public InputResponder btn1, btn2, btn3;

	public StartButton startButton;
	/// <summary>
	/// Cup presses before the start button is dismissed are ignored.
	/// </summary>
	private bool gameHasStarted = false;

	// Use this for initialization
	void Start () {
		btn1.clicked += onCup1Pressed;
		btn2.clicked += onCup2Pressed;
		btn3.clicked += onCup3Pressed;
		startButton.dismissed += onStartDismissed;

		paths = new Dictionary<int, List<ControlPoint>>() {
			{12, Bezier3D.pointList(path12.p1.position, path12.t1.position, path12.t2.position, path12.p2.position)},
			{13, Bezier3D.pointList(path13.p1.position, path13.t1.position, path13.t2.position, path13.p2.position)},
			{21, Bezier3D.pointList(path21.p1.position, path21.t1.position, path21.t2.position, path21.p2.position)},
			{23, Bezier3D.pointList(path23.p1.position, path23.t1.position, path23.t2.position, path23.p2.position)},
			{31, Bezier3D.pointList(path31.p1.position, path31.t1.position, path31.t2.position, path31.p2.position)},
			{32, Bezier3D.pointList(path32.p1.position, path32.t1.position, path32.t2.position, path32.p2.position)},
		};
	}
	
	private IEnumerator play(){
		yield return new WaitForSeconds(1f);
		
		int rand;
		
		// Each round ends with a 0.9 s wait, so six rounds take about 5.4 s after the first
		// second.
		for(int i = 0; i < 6; i++){
			do{
				// The int overload excludes 33, so draws are 12..32. 14-19, 22, 24-29 and multiples
				// of ten are drawn again, so each round is one of the swaps 12, 13, 21, 23, 31 and 32.
				rand = Random.Range (12,33);
			} while((rand < 20 && rand > 13) 
			        || (rand < 23 && rand > 21)
			        || (rand < 30 && rand > 23)
			        || rand % 10 == 0 || rand == prizePosition);
			
			// The prize position becomes the swap's second digit: 13 and 23 give 3, 12 and 32 give
			// 2, 21 and 31 give 1. Each swap moves the same two cup objects along a path and its
			// reverse.
			if(rand == 13){
				prizePosition = 3;
				move(cup1, paths[13], .8f);
				move(cup3, paths[31], .8f);
			}
			else if(rand == 12){
				prizePosition = 2;
				move (cup1, paths[12], .8f);
				move (cup2, paths[21], .8f);
			}
			else if(rand == 23){
				prizePosition = 3;
				move(cup2, paths[23], .8f);
				move(cup3, paths[32], .8f);
			}
			else if(rand == 21){
				prizePosition = 1;
				move (cup2, paths[21], .8f);
				move (cup1, paths[12], .8f);
			}
			else if(rand == 31){
				prizePosition = 1;
				move (cup3, paths[31], .8f);
				move (cup1, paths[13], .8f);
			}
			else if(rand == 32){
				prizePosition = 2;
				move(cup3, paths[32], .8f);
				move(cup2, paths[23], .8f);
			}
			yield return new WaitForSeconds (.9f);			
		}
		
		// Any other prizePosition leaves clockState as it was.
		switch(prizePosition){
		case 1: clockState = CUP1;break;
		case 2: clockState = CUP2;break;
		case 3: clockState = CUP3;break;
		}
	}

	void move(GameObject cup, List<ControlPoint> path, float time){
		StartCoroutine(moveOverTime(cup, path, time));
	}

	/// <summary>
	/// t grows by MonteCodeSM.incrementRate per second, doubled once past 0.25; with a rate of 1
	/// the first quarter takes 0.25 s and the rest 0.375 s.
	/// </summary>
	IEnumerator moveOverTime(GameObject cup, List<ControlPoint> path, float time){
		float t = 0;

		while(t <= 1){
			cup.transform.position = Bezier3D.eval (path, t);
			t += MonteCodeSM.incrementRate * Time.deltaTime * (t > 0.25f? 2 : 1);
			yield return null;
		}
		// The loop stops before evaluating past t = 1, so the cup is placed exactly on the path's
		// final point.
		cup.transform.position = path[path.Count-1].position;
	}

	/// <summary>
	/// Puts cup1, cup2 and cup3 at the starts of paths 12, 23 and 32, that is spots 1, 2 and 3.
	/// </summary>
	void snapCups(){
		cup1.transform.position = paths[12][0].position;
		cup2.transform.position = paths[23][0].position;
		cup3.transform.position = paths[32][0].position;
	}

	/// <summary>
	/// Copies the current x of every helper's p1 and p2 into the first and last points of all six
	/// paths, gives both ends each path's stored starting y and z, then remaps clockState through
	/// c1..c3.
	/// </summary>
	void rearrange(int c1, int c2, int c3){
		Vector3 p123, p13, p32;
		p123 = new Vector3(paths[12][0].position.x, paths[12][0].position.y, paths[12][0].position.z);
		p13 = new Vector3 (paths[13][0].position.x, paths[13][0].position.y, paths[13][0].position.z);
		p32 = new Vector3(paths[32][0].position.x, paths[32][0].position.y, paths[32][0].position.z);

		paths[12][0].position = new Vector3(path12.p1.position.x, p123.y, p123.z);
		paths[13][0].position = new Vector3(path13.p1.position.x, p13.y, p13.z);
		paths[32][0].position = new Vector3(path32.p1.position.x, p32.y, p32.z);;

		paths[12][paths[12].Count-1].position = new Vector3(path12.p2.position.x, p123.y, p123.z);
		paths[13][paths[13].Count-1].position = new Vector3(path13.p2.position.x, p13.y, p13.z);
		paths[32][paths[32].Count-1].position = new Vector3(path32.p2.position.x, p32.y, p32.z);

		p123 = new Vector3(paths[21][0].position.x, paths[21][0].position.y, paths[21][0].position.z);
		p13 = new Vector3(paths[31][0].position.x, paths[31][0].position.y, paths[31][0].position.z);
		p32 = new Vector3(paths[23][0].position.x, paths[23][0].position.y, paths[23][0].position.z);

		paths[21][0].position = new Vector3(path21.p1.position.x, p123.y, p123.z);
		paths[31][0].position = new Vector3(path31.p1.position.x, p13.y, p13.z);
		paths[23][0].position = new Vector3(path23.p1.position.x, p32.y, p32.z);

		paths[21][paths[21].Count-1].position = new Vector3(path21.p2.position.x, p123.y, p123.z);
		paths[31][paths[31].Count-1].position = new Vector3(path31.p2.position.x, p13.y, p13.z);
		paths[23][paths[23].Count-1].position = new Vector3(path23.p2.position.x, p32.y, p32.z);

		updatePrizePosition(c1, c2, c3);
	}

	/// <summary>
	/// Acts only when clockState holds a raw 1, 2 or 3: it finds the argument carrying that value
	/// and sets the matching CUP constant, so clockState 2 with c3 == 2 gives CUP3. If nothing
	/// matches, clockState is unchanged.
	/// </summary>
	void updatePrizePosition(int c1, int c2, int c3){
		if(clockState == 1){
			if(c1 == 1) clockState = Monte_CupShuffler.CUP1;
			else if(c2 == 1) clockState = Monte_CupShuffler.CUP2;
			else if(c3 == 1) clockState = Monte_CupShuffler.CUP3;
		}
		else if(clockState == 2){
			if(c1 == 2) clockState = Monte_CupShuffler.CUP1;
			else if(c2 == 2) clockState = Monte_CupShuffler.CUP2;
			else if(c3 == 2) clockState = Monte_CupShuffler.CUP3;
		}
		else if(clockState == 3){
			if(c1 == 3) clockState = Monte_CupShuffler.CUP1;
			else if(c2 == 3) clockState = Monte_CupShuffler.CUP2;
			else if(c3 == 3) clockState = Monte_CupShuffler.CUP3;
		}
	}

	// cup pressed
	void onCup1Pressed(){
		if(gameHasStarted == false){
			return;
		}


		// Locking all three buttons makes the first press final.
		btn1.enabled = btn2.enabled = btn3.enabled = false;
		userChoice = 1;
		StartCoroutine(end ());
	}
	void onCup2Pressed(){
		if(gameHasStarted == false){
			return;
		}

		btn1.enabled = btn2.enabled = btn3.enabled = false;
		userChoice = 2;
		StartCoroutine(end ());
	}
	void onCup3Pressed(){
		if(gameHasStarted == false){
			return;
		}

		btn1.enabled = btn2.enabled = btn3.enabled = false;
		userChoice = 3;
		StartCoroutine(end ());
	}
	/// <summary>
	/// Hides the start button and begins the shuffle; presses are accepted from here on, even while
	/// the cups are still moving.
	/// </summary>
	void onStartDismissed(){
		
		startButton.transform.hide();
		StartCoroutine(play ());
		gameHasStarted = true;
	}
	
	/// <summary>
	/// A negative userChoice wins after 2 s with no path. A match wins along a helper path and
	/// clears the prize's showGrave. Anything else fails along the path given for that choice.
	/// </summary>
	private IEnumerator end(){
		switch(clockState){
		case Monte_CupShuffler.CUP1:
			if(userChoice < 0){
				yield return new WaitForSeconds (2f);
				Monte_Stranger.instance.success(null);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else if(userChoice == 1){
				yield return new WaitForSeconds (0);
				Monte_Stranger.instance.success(path12);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else {
				yield return new WaitForSeconds (0);
				// Choices 0 and 3 both get path13 here; only 2 gets path12.
				Monte_Stranger.instance.fail (userChoice == 2? path12 : path13);
			}
			break;
		case Monte_CupShuffler.CUP2:
			if(userChoice < 0){
				yield return new WaitForSeconds (2f);
				Monte_Stranger.instance.success (null);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else if(userChoice == 2){
				yield return new WaitForSeconds (0);
				Monte_Stranger.instance.success (path12);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else {
				yield return new WaitForSeconds (0);
				Monte_Stranger.instance.fail (userChoice == 1? path21 : path23);
			}
			break;
		case Monte_CupShuffler.CUP3:
			if(userChoice < 0){
				yield return new WaitForSeconds (2f);
				Monte_Stranger.instance.success (null);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else if(userChoice == 3){
				yield return new WaitForSeconds (0);
				Monte_Stranger.instance.success (path13);
				Monte_CupShuffler.instance.prize.showGrave = false;
			}
			else {
				yield return new WaitForSeconds (0);
				Monte_Stranger.instance.fail (userChoice == 1? path31 : path32);
			}
			break;
		}
	}
}
