using UnityEngine;

/// <summary>
/// Named values kept in PlayerPrefs.
/// </summary>
public class PrefsX {
	public static string first_use_date {
		get {
			if (!PlayerPrefs.HasKey("first_use_date")) {
				PlayerPrefs.SetString("first_use_date", System.DateTime.Now.ToString("yyyy-MM-dd"));
			}
			return PlayerPrefs.GetString("first_use_date");
		}
	}
	
	public static int numSetAlarm {
		get { return PlayerPrefs.GetInt("numSetAlarm"); }
		set { PlayerPrefs.SetInt("numSetAlarm", value); }
	}
	
	public static int numSet2Alarm {
		get { return PlayerPrefs.GetInt("numSet2Alarm"); }
		set { PlayerPrefs.SetInt("numSet2Alarm", value); }
	}
	
	public static int need2tapt {
		get { return PlayerPrefs.GetInt("need2tapt"); }
		set { PlayerPrefs.SetInt("need2tapt", value); }
	}
	
	public static Counter voiceAdvice = new Counter("voiceAdvice");
	
	public class Counter {
		private string key;
		
		public Counter(string key) {
			this.key = key;
		}
		
		/// <summary>
		/// Adds one to the kept count and tells whether the new count is a multiple of n.
		/// </summary>
		public bool BumpedCounterIsDivisibleBy(int n) {
			int count = PlayerPrefs.GetInt(key) + 1;
			PlayerPrefs.SetInt(key, count);
			return count % n == 0;
		}
	}
}
