using UnityEngine;

public class Dispatcher {
	public enum EtceteraAlertType { EA_NONE, EA_SNOOZE }
	
	/// <summary>
	/// Which alert the native dialog that is up belongs to.
	/// </summary>
	public static EtceteraAlertType etceteraAlert = EtceteraAlertType.EA_NONE;
	
	public static void LogToConsole(string s) {
		Debug.Log(s);
	}
}
