using UnityEngine;

public class Test : MonoBehaviour {

	public Test(){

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
