/*
 * One mole hole in Whack. Whack_Controller calls alarmPop on each button in turn, which throws a
 * clock out of it. A press swings a hammer, and the accelerometer decides between the coffee-spill
 * hit and a plain swing. isBusy guards both entry points, and each impact clears it again before
 * returning. Awake prepares a hidden coffee object at the button that both impacts animate.
 */
using UnityEngine;

public partial class WhackButton : InputResponder {
	
	public Whack_Clock clockPrefab;
	public GameObject coffeePrefab, coffeeSplashPrefab, coffeeDropletsPrefab;
	public WhackHammer hammerPrefab;
	public tk2dAnimatedSprite smokePrefab;

	public static float lingerTime = 1f;
	public bool isBusy = false;
	public bool isDecoy;

	/// <summary>
	/// Set true after the first successful pop; _clicked reads it to choose the hit or miss launch
	/// clip.
	/// </summary>
	private bool smashable = false;

	/// <summary>
	/// 0, 1 or 2 chooses the puff speed and swing scale in impactBad; other values spawn no puff.
	/// </summary>
	public int rowNum = 0;

	private Whack_Clock clock;
	private GameObject coffee;
	private GameObject obj;

	public void Awake(){
		GameObject obj = Instantiate(coffeePrefab) as GameObject;
		obj.transform.position = transform.position;
		obj.SetActive(false);
		coffee = obj;
	}

	public override void onMouseDown(KeyCode k){
		// only toggle sonna if she's not already on
		if(!isBusy) {
			isBusy = true;
			// if the button is pressed with enough energy, sona is smashed :(
			if(ACMEAccelerometer.inst.deltaAccum >= Whack_TimeDisplay.ACCUM_THRESHOLD){
				impactGood();	
			}
			else {
				impactBad();
			}
		}
	}
	
	public void alarmPop(){
		if(!isBusy){
			isBusy = true;
			Transform trans = transform;
			RaycastHit hit;
			
			// Pops only when a ray cast from the button along -z hits a collider; otherwise isBusy
			// stays true and later pops and presses are refused.
			if(Physics.Raycast(
				trans.position, -Vector3.forward, out hit)){
			
				Vibrator.Vibrate(1f);
				_clicked();
				smashable = true;
			}
		}
	}

	private void _clicked(){
		GameObject obj = Instantiate(clockPrefab.gameObject) as GameObject;
		obj.transform.localScale = new Vector3(.5f, .5f, 1);
		obj.transform.position = transform.position;

		Rigidbody objBody = obj.GetComponent<Rigidbody>();
		Whack_Clock objClock = obj.GetComponent<Whack_Clock>();

		// The new clock shows the shared damage state that Whack_Controller.addDamage keeps.
		objClock.setDamageState(Whack_Controller.damageState);

		// Aims at the opposite side: a button at x = -2 gives Sign -1, so the target x is
		// +calcHorizontalThrow(); at x = 0 Sign is 1 and the throw goes left.
		Vector3 target = new Vector3(
			Mathf.Sign (transform.position.x) * -calcHorizontalThrow(),
			calcVerticalThrow(),
			0f);


		tk2dAnimatedSprite sprite = gameObject.GetComponent<tk2dAnimatedSprite>();
		sprite.Play("TaltosMinigame_Mole_launch_"+(smashable? "hit": "miss"));
	
		Vector3 heading = target - transform.position;

		float distance = heading.magnitude;

		Vector3 direction = heading / distance;

		objBody.isKinematic = false;
		objBody.useGravity = true;

		// Two upward pushes of 1200 make the clock spin as it flies, helped by a ±25 z impulse
		// opposite the heading. The second push acts 0.25 below the centre along up and varies
		// ±10% in x.
		objBody.AddForce (new Vector3(heading.x * 3f, 1200f, 0), ForceMode.Force);
		objBody.AddForceAtPosition (new Vector3((Random.Range (0.9f, 1.1f)) * heading.x * 3f, 1200f, 0f), objBody.transform.position - .25f * objBody.transform.up, ForceMode.Force);
		objBody.AddTorque (new Vector3(0f, 0f, heading.x > 0? -25 : 25), ForceMode.Impulse);

		// Adds one push of mass times the reversed gravity vector, applied in the clock's local
		// axes.
		objBody.AddRelativeForce (-Physics.gravity * objBody.mass);

		obj = null;
		clock = objClock;

		isBusy = false;
	}

	private void impactGood(){
		GameObject _obj = Instantiate(hammerPrefab.gameObject) as GameObject;
		_obj.transform.position = transform.position;

        // Both impacts report to Whack_Controller.missedTarget, which counts an error and ducks
        // the music.
        Whack_Controller.missedTarget();

		tk2dAnimatedSprite sprite = coffee.GetComponent<tk2dAnimatedSprite>();

		float xForce =200;
		float handify = 30;

		// Mirrors the spill for buttons left of centre: xForce 200 and offset 30 become -200 and
		// -30.
		if(Mathf.Sign(transform.position.x) == -1){
			xForce *= -1;
			handify *= -1;
		}

		GameObject spill = Instantiate(coffeeSplashPrefab) as GameObject;
		spill.transform.position = transform.position;

		Animation ani = spill.animation;
		// Starts the splash clip at 0.02 s at normal speed.
		ani[ani.clip.name].time = .02f;
		ani[ani.clip.name].speed = 1;

		GameObject drop = Instantiate(coffeeDropletsPrefab) as GameObject;
		// Droplets sit 3 units to the side given by the button's x scale, 2 units up, at z -0.5;
		// their scale keeps only the sign of x, with z 0.
		drop.transform.position = new Vector3(transform.position.x + 3f*Mathf.Sign(transform.localScale.x), transform.position.y, -0.5f);
		drop.transform.localScale = new Vector3(Mathf.Sign (drop.transform.localScale.x), 1); 
		drop.transform.localPosition = new Vector3(drop.transform.localPosition.x, drop.transform.localPosition.y+2f, drop.transform.localPosition.z);

		ParticleSystem system = drop.particleSystem;
		system.emissionRate = 40;
		// Simulate(0) then Play restarts the emitter from zero time at 40 particles per second.
		system.Simulate(0);
		system.Play();

		sprite.Play ("CoffeeSplash_Coffee_glass_"+(2));
		GameObject _hand = _obj.GetComponent<WhackHammer>().sprite.gameObject;
		
		// Parenting to the coffee sprite places the hand 30 units beside it (-30 on the left) in
		// its local space. Unparenting keeps that world spot before the hand is halved and slid by
		// xForce.
		_hand.transform.parent = sprite.transform;
		_hand.transform.localPosition = new Vector3(
			handify, 0, -0.1f
		);

		_hand.transform.parent = null;
		_hand.transform.localScale = new Vector3(.5f, .5f);

		iTween.MoveBy (_hand, iTween.Hash ("x", xForce, "y", 0, "easetype", ""));

		_obj = null;

		isBusy = false;
	}

	private void impactBad(){

		GameObject _obj = Instantiate(hammerPrefab.gameObject) as GameObject;
		_obj.transform.position = transform.position;

        Whack_Controller.missedTarget();

		tk2dAnimatedSprite hit = _obj.GetComponent<WhackHammer>().sprite;

		// xForce starts in -10..10 and is pushed 200 away from zero, giving 200..210 either way;
		// yForce uses the int Range, so 5..24 times 20 gives 100..480.
		float xForce = Random.Range (-0.5f, 0.5f) * 20;
        float yForce = Random.Range(5, 25) * 20;

		if(xForce < 0){
			xForce -= 200;
		}
		else {
			xForce += 200;
		}

		GameObject smoke = null;


		// Row 0 slows the swing to 0.75 (210 becomes 157.5) with a slow puff, and row 1 keeps it
		// with a medium puff. Row 2 speeds it to 1.25 (210 becomes 262.5), tips the coffee 30
		// degrees after 0.45 s and uses a fast puff.
		switch(rowNum){
			case 0:
				xForce *= .75f;
				smoke = Instantiate(smokePrefab.gameObject) as GameObject;
				smoke.GetComponent<tk2dAnimatedSprite>().Play("Whack_puff_Slow");
				smoke.transform.position = transform.position;
				break;
			case 1:
				smoke = Instantiate (smokePrefab.gameObject) as GameObject;
				smoke.GetComponent<tk2dAnimatedSprite>().Play("Whack_puff_Med");
				smoke.transform.position = transform.position;
				break;
			case 2:
				xForce *= 1.25f;
				iTween.RotateTo(coffee, iTween.Hash("rotation", new Vector3(0, 0, coffee.transform.localEulerAngles.z + 30), "easetype","easeInBack", "time", .25f, "delay", .45f));
				smoke = Instantiate (smokePrefab.gameObject) as GameObject;
				smoke.GetComponent<tk2dAnimatedSprite>().Play("Whack_puff_Fast");
				smoke.transform.position = transform.position;
				break;
		}

		GameObject _hand = _obj.GetComponent<WhackHammer>().sprite.gameObject;
		_hand.transform.parent = null;
		
		// Unparented first, so this local position is a world one. It sits 20 units plus the
		// sprite width (0.3 of it below the accelerometer threshold) out on xForce's side, raised
		// (rowNum-1)*10 and at z +5. Reparenting to the hammer keeps that spot.
		_hand.transform.localPosition =
			transform.position + new Vector3(
				xForce > 0? (20 + _hand.GetComponent<tk2dSprite>().GetCurrentSpriteDef().GetBounds().size.x*(ACMEAccelerometer.inst.deltaAccum >= Whack_TimeDisplay.ACCUM_THRESHOLD? 1 : .3f)) : (-20 - _hand.GetComponent<tk2dSprite>().GetCurrentSpriteDef().GetBounds().size.x*(ACMEAccelerometer.inst.deltaAccum >= Whack_TimeDisplay.ACCUM_THRESHOLD? 1 : .3f)),
				(rowNum-1)*10, 5
			);
		
		_hand.transform.parent = _obj.transform;
	
		// Grows the hand by 30% over 0.25 s. The move below starts after that same 0.25 s delay
		// and carries it to xForce, yForce in the hammer's local space.
		iTween.ScaleTo (
				_hand,
				iTween.Hash(
					"scale",
					new Vector3(_hand.transform.localScale.x + (_hand.transform.localScale.x * 0.3f), 
				            _hand.transform.localScale.y + (_hand.transform.localScale.y * 0.3f),
				            _hand.transform.localScale.z + (_hand.transform.localScale.z * 0.3f)),
					"time", 0.25f,
				    "easetype", "easeOutExpo"
				)
			);
		
		iTween.MoveTo(
				_hand, 
			    iTween.Hash (
					"islocal", true,
					"x", xForce,
				 	"y", yForce,
					"z", _hand.transform.localPosition.z,
					"easetype", "easeInQuart",
					"delay", 0.25f
				)
			);

		_obj = null;
		
		isBusy = false;
	}

}
