using UnityEngine;

/// <summary>
/// The scene's camera: where the screen's centre is in the world and the screen's size.
/// </summary>
public class BasicCamera : MonoBehaviour {
	public static BasicCamera inst;
	public static Vector3 screenCenter;
	public static Vector2 CURRENT_RESOLUTION;
	
	void Awake() {
		inst = this;
		screenCenter = transform.position;
		CURRENT_RESOLUTION = new Vector2(Screen.width, Screen.height);
	}
	
	/// <summary>
	/// Screen height over width.
	/// </summary>
	public static float getAspect() {
		return (float) Screen.height / Screen.width;
	}
}
