using UnityEngine;

public class KiipController {
	private const int NO_MOMENT = -1;
	
	private const int GAME_FINISHED_PRIORITY = 10;	
	private const int GAME_SOUNDS_COMBINED_PRIORITY = 20;
	private const int GAME_MODE_PRIORITY = 25;
	private const int VARIED_SOUNDS_PRIORITY = 30;
	private const int CONSECUTIVE_DAYS_PRIORITY = 70;
	private const int FLAWLESS_GAME_PRIORITY = 50;
	private const int ALL_GAME_PRIORITY = 60;

	// remembers what the newest momment is
	static private string queuedText = null;
	static private int queuedScore;
	static private int queuedPriority;

	private KiipController(){}

	public static void IssueMomentImmediate(DeviceOrientation orientation, string text, int score=NO_MOMENT) {
		QueueMoment(0, text, score);
		#if UNITY_IPHONE && !UNITY_EDITOR
		KiipPlugin.IssueMomentImmediatelyWithRotation(queuedText, queuedScore, orientation);
		#elif UNITY_ANDROID && !UNITY_EDITOR
		AndroidKiipPlugin.IssueMomentImmediatelyWithRotation(queuedText, queuedScore, orientation);
		#endif
	}

	public static void IssueSnoozeMoment(){
		#if UNITY_IPHONE && !UNITY_EDITOR
		KiipPlugin.IssueSnoozeMoment();
		#elif UNITY_ANDROID && !UNITY_EDITOR
		AndroidKiipPlugin.IssueSnoozeMoment();
		#endif
	}

	public static void CheckGameModeMoment(){
		QueueMoment(KiipController.GAME_MODE_PRIORITY, "2 player mode");
	}

	public static void CheckAll3GamesPlayed(int currentGameCount){
		switch(currentGameCount){
			case 255:
				KiipController.QueueMoment(KiipController.ALL_GAME_PRIORITY, "Played all 3 games");
				break;
			case 3:
				KiipController.QueueMoment(KiipController.ALL_GAME_PRIORITY, "Played all 3 games");
				break;
		}
		
	}


	public static void CheckGamesPlayed(int totalGamesPlayed){
		
		switch(totalGamesPlayed){
			case 5:
				QueueMoment(KiipController.GAME_FINISHED_PRIORITY, "Finish 5 Games!");
				break;
			case 25:
				QueueMoment(KiipController.GAME_FINISHED_PRIORITY, "Finish 25 Games!");
				break;
			case 50:
				QueueMoment(KiipController.GAME_FINISHED_PRIORITY, "Finish 50 Games!");
				break;
		}
		
	}

	public static void CheckPlayerFlawlessGames(int flawlessCount){
		switch(flawlessCount){
			
			case 1:
				QueueMoment(KiipController.FLAWLESS_GAME_PRIORITY, "Perfection!");
				break;
			case 2:
				QueueMoment(KiipController.FLAWLESS_GAME_PRIORITY, "Perfection x2!");
				break;
			case 3:
				QueueMoment(KiipController.FLAWLESS_GAME_PRIORITY, "Perfection x3!");
				break;
			
		}
	}

	public static void CheckConsecutiveDayPlay(){
		if(PlayerPrefs.HasKey("Last_Day_Played")){
			
			if(PlayerPrefs.GetInt("Curr_Day_Of_Year") != PlayerPrefs.GetInt("Last_Day_Played")){
				
				if(PlayerPrefs.GetInt("Curr_Day_Of_Year") == PlayerPrefs.GetInt("Last_Day_Played") + 1){
					switch(PlayerPrefs.GetInt("Consecutive_Days_Played")){
						case 1:
							QueueMoment(KiipController.CONSECUTIVE_DAYS_PRIORITY,"2 day streak");
							break;
						case 2:
							QueueMoment(KiipController.CONSECUTIVE_DAYS_PRIORITY,"3 day streak");
							break;
						case 3:
							QueueMoment(KiipController.CONSECUTIVE_DAYS_PRIORITY,"4 day streak");
							break;
						case 6:
							QueueMoment(KiipController.CONSECUTIVE_DAYS_PRIORITY,"7 day streak");
							break;
					}	
				} else if(PlayerPrefs.GetInt("Curr_Day_Of_Year") == PlayerPrefs.GetInt("Last_Day_Played") - 1) {
					FunSDK.VPLog("No Prize!!!");
				} else {
					PlayerPrefs.SetInt("Consecutive_Days_Played", 0);
				}
			}
		} else {
			PlayerPrefs.SetInt("Last_Day_Played", PlayerPrefs.GetInt("Curr_Day_Of_Year"));
			PlayerPrefs.SetInt("Consecutive_Days_Played", 0);
		}
	}

	// for tracking players who said wrong sounds
	public static void CheckGameSoundCombinations(int gameType, string sound){
		
		if(gameType == Minigame.MINIGAME_SIMON){
			if(sound == "simon_chirp_0"){
				QueueMoment(KiipController.GAME_SOUNDS_COMBINED_PRIORITY, "Chirping gets Simons attention!");
			}
			if(sound == "simon_shake_0"){
				QueueMoment(KiipController.GAME_SOUNDS_COMBINED_PRIORITY, "Shaking gets Simons attention!");
			}
			if(sound == "simon_growl_0"){
				QueueMoment(KiipController.GAME_SOUNDS_COMBINED_PRIORITY, "Growling makes Simon so mad he CRIES!");
			}
		}
		
	}

	public static void CheckVariedSounds(){
		switch(PlayerPrefs.GetInt("MarkingSounds")){
			case 10:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "10 varied sounds!");
				break;
			case 20:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "20 varied sounds!");
				break;
			case 50:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "50 varied sounds!");
				break;
			case 100:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "100 varied sounds!");
				break;
			case 150:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "150 varied sounds!");
				break;
			case 200:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "200 varied sounds!");
				break;
			case 250:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "250 varied sounds!");
				break;
			case 300:
				
				QueueMoment(KiipController.VARIED_SOUNDS_PRIORITY, "300 varied sounds!");
				break;
		}
		
	}

	private static void QueueMoment(int priority, string text, int score=NO_MOMENT) {
		FunSDK.VPLog("Setting queuedText to: "+text);
		FunSDK.VPLog ("Queue priority: " + priority);
		queuedText = text;
		queuedPriority = priority;
		queuedScore = score;
		#if UNITY_IPHONE && !UNITY_EDITOR
		KiipPlugin.queueMoment(queuedText, queuedScore);
		#elif UNITY_ANDROID && !UNITY_EDITOR
		AndroidKiipPlugin.QueueMoment(queuedText, queuedScore);
		#endif
	}
}
