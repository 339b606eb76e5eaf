using UnityEngine;

public class DeviceUtil {
	// The screen's width in pixels.
	public static int Width {
		get { return Screen.width; }
	}
}
