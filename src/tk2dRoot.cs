using System;

public class tk2dRoot {
	/// <summary>
	/// When the app was last started.
	/// </summary>
	public static DateTime restartTime = DateTime.Now;
}
