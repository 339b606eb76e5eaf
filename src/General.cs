public class General {
	/// <summary>
	/// Volume of alarm sounds and their previews, 0 to 1.
	/// </summary>
	public static float alarmVolume = 1f;
}
