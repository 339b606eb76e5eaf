using UnityEngine;

/// <summary>
/// Adds up how much the device has been shaken: each frame the size of the change of
/// Input.acceleration is added to deltaAccum. Callers zero it to start a new count.
/// </summary>
public class ACMEAccelerometer : MonoBehaviour {
	public static ACMEAccelerometer inst;
	public float deltaAccum = 0;
	private Vector3 last;

	void Awake(){
		inst = this;
		last = Input.acceleration;
	}

	void Update(){
		Vector3 a = Input.acceleration;
		deltaAccum += (a - last).magnitude;
		last = a;
	}
}
