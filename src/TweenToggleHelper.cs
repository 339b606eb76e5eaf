using UnityEngine;

/// <summary>
/// Bobs its object from where it starts to start + offset and back, once per period seconds.
/// Dunk_DeathAnimation destroys it to stop the bobbing.
/// </summary>
public class TweenToggleHelper : MonoBehaviour {
	public Vector3 offset = new Vector3(0, 10, 0);
	public float period = 2f;

	private Vector3 start;
	private float t = 0;

	void Start(){
		start = transform.localPosition;
	}

	void Update(){
		t = (t + Time.deltaTime / period) % 1f;
		transform.localPosition = start + offset * (1f - Mathf.Abs(1f - 2f * t));
	}
}
