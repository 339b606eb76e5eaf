using UnityEngine;
using System.Collections;

public class Vibrator : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance.
	/// </summary>
	public static bool VIBRATION_ENABLED = true;

	public Vibrator(){

	}

	// iOS vibrates for a fixed time, so the length is not used.
	public static void Vibrate(float seconds){
		if(VIBRATION_ENABLED)
			Handheld.Vibrate();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Vibrates once every interval seconds while it lives (a ringing alarm, AlarmController).
	/// </summary>
	public float interval = 2f;
	private float nextVibration;
	
	void Update () {
		if (Time.time >= nextVibration) {
			Vibrate(interval);
			nextVibration = Time.time + interval;
		}
	}
	
	/// <summary>
	/// Yields exactly one frame.
	/// </summary>
	IEnumerator waitFrame(){
		yield return null;
	}
}
