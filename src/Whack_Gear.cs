using UnityEngine;

public class Whack_Gear : MonoBehaviour {
	private float rotVel;

	// Use this for initialization
	void Start () {
		// Spin speed in [-10, 10].
		rotVel = Random.Range (-0.5f, 0.5f) * 20;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
