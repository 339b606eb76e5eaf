/*
 * Floats a bubble up to y 12 and then respawns it at a random x in -16..-1 and y -12 to rise
 * again. speed is a whole number 2..19 from the int Range, mapped to a duration of 1 to about 2.9
 * s: speed 11 gives 2 s.
 */
using UnityEngine;

public class Whack_Bubble : MonoBehaviour {
	private float speed;

	// Use this for initialization
	void Start () {
		speed = Random.Range (2, 20);

		wrap(true);
	}

	void wrap(bool initial){
		if(!initial)
			transform.position = new Vector3(Random.Range(-16f, -1f), -12, 1f);

		MoveOverTime move = gameObject.AddComponent<MoveOverTime>();
		move.moveRelative = false;
		move.duration = (speed-2)*(3-1)/(20-2)+1;
		
		Vector3 _vec = transform.position;
		_vec.y = 12;
		
		move.f1 = _vec;
		
		move.startMove();
	}

	// Update is called once per frame
	void Update () {
		if(transform.position.y >= 12){
			wrap (false);
		}
	}
}
