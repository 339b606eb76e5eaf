using UnityEngine;

public partial class WhackButton {
	// Reach of a popped clock's throw: how far sideways, and how high above the button.
	public float minThrowX = 4f, maxThrowX = 8f;
	public float minThrowY = 6f, maxThrowY = 10f;

	private float calcHorizontalThrow(){
		return Random.Range(minThrowX, maxThrowX);
	}

	private float calcVerticalThrow(){
		return transform.position.y + Random.Range(minThrowY, maxThrowY);
	}
}
