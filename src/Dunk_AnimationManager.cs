using UnityEngine;
using System.Collections;

/// <summary>
/// The ball's states (ResponderAnimator.State of Dunk_Ball) and, as a component on the ball, their
/// motion. State 0 after a valid throw flies the ball up past the target and stays playing until
/// the ball's next state; otherwise state 0 puts the ball back at rest, ready for a throw.
/// </summary>
public class Dunk_AnimationManager : MonoBehaviour {
	public const int WHACK_0_DUNK = 0;	// at rest, or thrown
	public const int WHACK_1_DUNK = 1;	// held
	public const int WHACK_2_DUNK = 2;	// hit the wall
	public const int WHACK_3_DUNK = 3;	// taunted

	// The throws Dunk_Ball.onDrop accepts (its gravity).
	public static float MIN_THROW = -25000f, MAX_THROW = -2000f;
	// Seconds the ball takes to reach the target's height.
	public float flightTime = .5f;

	private Dunk_Ball ball;

	void Start(){
		ball = GetComponent<Dunk_Ball>();
		ball.animator.motion = animate;
	}

	private IEnumerator animate(int state){
		if(state != WHACK_0_DUNK)
			return null;
		if(!ball.soapAtRest && ball.gravity >= MIN_THROW && ball.gravity <= MAX_THROW)
			return fly();
		rest();
		return null;
	}

	private IEnumerator fly(){
		Transform t = ball.transform;
		float speed = Mathf.Max(ball.target.transform.position.y - t.position.y, 1f) / flightTime;
		while(t.position.y <= ball.target.transform.position.y){
			t.position += Vector3.up * speed * Time.deltaTime;
			yield return null;
		}
		// Past the target Dunk_Ball drops and shrinks the ball, then resets it.
		while(true)
			yield return null;
	}

	private void rest(){
		Vector3 p = ball.transform.position;
		ball.transform.position = new Vector3(p.x, ball.lowerLimitY, p.z);
		ball.updateSpriteSize();
		ball.soapAtRest = true;
	}
}
