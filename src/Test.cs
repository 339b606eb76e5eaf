using UnityEngine;

public class Test : MonoBehaviour {

	public Test(){

	}
	/// <summary>
	/// Two digits at least: 7 gives "07".
	/// </summary>
	public static string zeroPad(int n){
		return n < 10 ? "0" + n : n.ToString();
	}

	/// <summary>
	/// Only logs the result; a failure neither throws nor stops.
	/// </summary>
	public static void assert(bool b){
		if(b){
			FunSDK.VPLog ("Successful assert.");
		}
		else {
			FunSDK.VPLog ("Failed assert.");
		}
	}
}
