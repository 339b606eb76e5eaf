using UnityEngine;

public class UserGuideController : MonoBehaviour {

	/// <summary>
	/// "hh:mm:ss" the clock faces show while the guide runs; null shows the real time.
	/// </summary>
	public static string requiredTime = null;

	public UserGuideController(){

	}

	public static void CheckUserGuide(bool force){
		// PlayerPrefs.GetInt returns 0 for missing keys, so only a stored -1 or force takes this
		// branch. FirstTime is cleared after one showing.
		if(force || PlayerPrefs.GetInt("Curr_Day_Of_Year") == -1) {
			Application.LoadLevel("UserGuide");
		} else if(PlayerPrefs.GetInt("FirstTime") == 1) {
			Application.LoadLevel("UserGuide");
			PlayerPrefs.SetInt("FirstTime", 0);
		}
	}
}
