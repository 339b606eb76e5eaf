/*
 * Plays and stops the sounding alarm, previews sounds and keeps the set of user-recorded sounds. A
 * sound key picks its folder by membership in alarmSounds, ringtones or alarmAndVoice, checked in
 * that order; any other key is looked up among recorded sounds under the documents path. Recorded
 * sounds are listed in recordedsoundnames.txt as pairs of lines, which _LoadRecordedSounds loads
 * into a key map, an ordered filename list and numbered labels in dynamicAlarmNames. TurnOnAlarm
 * saves the alarm volume, starts vibration and plays the sound of alarmsList[testAlarmIndex];
 * TurnOffAlarm undoes these steps.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class AlarmController : MonoBehaviour {
	/// <summary>
	/// Maps the display name shown to the user to the sound key stored in Alarm.alarmSound.
	/// </summary>
	public static Dictionary<string, string> defaultAlarmNames = new Dictionary<string, string>() {{"Alarm", "alarm"}, {"Alarm1", "alarm1"}, {"Birds", "birds"}, {"Bulldozer", "goliraptor"}, {"Cell phone", "phone"}, {"Dreams of Summer", "happydays"}, {"Fanfare", "fanfare"}, {"Kickstart", "moombahseancbsi"}, {"Old-Fashioned Phone", "oldphone"}, {"Radio", "radio"}, {"Standing On a Bright Star", "sz2jamfix"}, {"Tick-Tock", "tktock"}, {"Why Not Risk Everything?", "whynotriskeverything"}, {"Wild and Free", "wakingupperfect"}};
	public static Dictionary<string, int> alarmSoundLengths = new Dictionary<string, int>() {{"alarm", 15}, {"alarm1", 15}, {"birds", 18}, {"goliraptor", 19}, {"phone", 10}, {"happydays", 21}, {"fanfare", 21}, {"moombahseancbsi", 19}, {"oldphone", 11}, {"radio", 16}, {"sz2jamfix", 20}, {"tktock", 20}, {"whynotriskeverything", 20}, {"wakingupperfect", 20}};

	public static Dictionary<string, string> dynamicAlarmNames = new Dictionary<string, string>(); // Filled in by _LoadRecordedSounds;
	/// <summary>
	/// IDs 0-6 are bundled alarm sounds, 7-13 ringtones and 14 the voice sound. "fanfare" is in
	/// both ringtones and alarmAndVoice, and because ringtones is checked first it always plays
	/// from the ringtones folder.
	/// </summary>
	public static Dictionary<int, string> alarmSounds = new Dictionary<int, string>() {{0, "alarm"},{1, "alarm1"},{2, "birds"},{3, "goliraptor"},{4, "happydays"},{5, "moombahseancbsi"},{6, "wakingupperfect"}};
	public static Dictionary<int, string> ringtones = new Dictionary<int, string>() {{7, "oldphone"}, {8, "phone"}, {9, "radio"}, {10, "sz2jamfix"}, {11, "tktock"}, {12, "whynotriskeverything"},{13, "fanfare"}};
	public static Dictionary<int, string> alarmAndVoice = new Dictionary<int, string>() {{14, "fanfare"}};
	
	
	/// <summary>
	/// Keys are a recorded sound's second listed name plus " (custom)", and values are its audio
	/// filename. Null until Start runs _LoadRecordedSounds.
	/// </summary>
	private static Dictionary<string, string> _recordedSoundNames;
	private static List<string> _recordedSoundFilenames = new List<string>(); // filled in by _LoadRecordedSounds

	/// <summary>
	/// Exists only while the alarm is vibrating.
	/// </summary>
	private static GameObject _vibrator;

	/// <summary>
	/// While non-null, TurnOnAlarm only logs and plays nothing.
	/// </summary>
	public static string minigameAlarmSound = null;
	
	[DllImport("__Internal")]
	private static extern void startIOSAlarmSound(string filename, bool fileInMainBundle, bool shouldLoop);
	
	[DllImport("__Internal")]
	public static extern void stopIOSAlarmSound();
	
	[DllImport("__Internal")]
	private static extern void setDeviceVolume(float v);
	
	[DllImport("__Internal")]
	private static extern float getDeviceVolume();
	
	private const bool SHOULD_LOOP = true;
	private const bool NO_LOOP = false;
	
	public void Start(){
		// Loads alarms only if nothing has loaded them yet.
		if (Alarm.alarmsList == null) Alarm.LoadAlarmsFromFile();
		_LoadRecordedSounds();
	}
	
	public static void TurnOnAlarm(){
		if (minigameAlarmSound == null) {
			// if this is an alarm...
			MusicController.SaveVolume("alarm");

			// Relies on testAlarmIndex having been set, as StartAlarm does.
			Alarm alarm = Alarm.alarmsList[Alarm.testAlarmIndex];
			string alarmSound = alarm.alarmSound;
			
			// Null, empty and "none" sounds return after the volume was saved, so no sound or
			// vibration starts and alarmIsOccuring is not set here.
			if (alarm.alarmSound == null) {
				return;
			}
			
			if (alarmSound == "") {
				return;
			}
			
			if (alarmSound == "none") {
				return;
			}
			
			
			string filename = null;
			string key = "";
			// The key has the same form _LoadRecordedSounds builds, so a recorded sound is found
			// by its listed name: "wakeup" looks up "wakeup (custom)".
			if (alarmSound != null)
				key = alarm.alarmSound + " (custom)";
			
			bool isRecordedSound = false;
			
			if (alarmSounds.ContainsValue(alarmSound)){
				filename = "alarmsounds/" + alarmSound + ".caf";
			} else if (ringtones.ContainsValue(alarmSound)){
				filename = "ringtones/" + alarmSound + ".caf";
			} else if (alarmAndVoice.ContainsValue(alarmSound)){
				filename = "alarmandvoice/" + alarmSound + ".caf";
			} else if (_recordedSoundNames.ContainsKey(key)) {
				filename = system.getDocPath() + "/recordedsounds/" + _recordedSoundNames[key];
				isRecordedSound = true;
			} else {
				return;
			}
			
			// Vibration starts before playback begins.
			_TurnOnVibrate();

			AudioPlayer.PlayExclusive(filename, isRecordedSound ? AudioPlayer.Style.Imported : AudioPlayer.Style.Builtin, fpVolume:General.alarmVolume);
			Alarm.alarmIsOccuring = true;
		} else {
			Dispatcher.LogToConsole("MINIGAME ALARM SOUND SUCCESSFULLY PLAYED");
		}
	}
	
	public static void SetVolume(float fpVolume) {
		if (Application.isEditor || Debug.isDebugBuild)
			Dispatcher.LogToConsole("AlarmController setting volume to " + fpVolume.ToString());
			
		General.alarmVolume = fpVolume;
		MusicController.SetVolumeTo("alarm", General.alarmVolume, true);
	}
	
	public void showSnoozePopup(){
		Dispatcher.etceteraAlert = Dispatcher.EtceteraAlertType.EA_SNOOZE;
		string button1 = "SNOOZE " + Alarm.SNOOZE_MINUTES + " MINUTES";
		// For any alarm past the first in the list, the first button shows the time of the alarm
		// before it. The minute is split into tens and units, so 7:05 shows "7:05" and not "7:5".
		if (Alarm.testAlarmIndex > 0) {
			button1 = "NEXT " + Alarm.alarmsList[Alarm.testAlarmIndex - 1].alarmHour.ToString() + ":" + (Alarm.alarmsList[Alarm.testAlarmIndex - 1].alarmMinute / 10).ToString() + (Alarm.alarmsList[Alarm.testAlarmIndex - 1].alarmMinute % 10).ToString();
		}
		string messageString = "";
		chartboost.showInfoDialog("", messageString, new string[] { button1, "DISMISS" }, "Message");
	}
	
	public static void PlaySoundPreview(string fpSoundName) {
		// Unlike TurnOnAlarm, these previews pass fpStopMusic false and do not vibrate; "none",
		// empty and null play nothing.
		if (fpSoundName == "") return;
		if (fpSoundName == "none") return;
		if (fpSoundName == null) return;
		
		if (alarmSounds.ContainsValue(fpSoundName)) {
			AudioPlayer.PlayExclusive("alarmsounds/" + fpSoundName + ".caf", AudioPlayer.Style.Builtin, fpVolume:General.alarmVolume, fpStopMusic:false);
		} else if (ringtones.ContainsValue(fpSoundName)) {
			AudioPlayer.PlayExclusive("ringtones/" + fpSoundName + ".caf", AudioPlayer.Style.Builtin, fpVolume:General.alarmVolume, fpStopMusic:false);
		} else if (alarmAndVoice.ContainsValue(fpSoundName)) {
			AudioPlayer.PlayExclusive("alarmandvoice/" + fpSoundName + ".caf", AudioPlayer.Style.Builtin, fpVolume:General.alarmVolume, fpStopMusic:false);
		} else {
			string wavefilename = system.getDocPath() + "/recordedsounds/" + fpSoundName;
			AudioPlayer.PlayExclusive(wavefilename, AudioPlayer.Style.Imported, fpVolume:General.alarmVolume, fpStopMusic:false);
		}
	}
	
	public static void TurnOffAlarm(){
		// Does nothing unless the music controller's audio player component is on, and
		// alarmIsOccuring then stays as it was.
		if (!MusicController.instance.AudioPlayerComponentIsOn){
			return;
		}
		
		Alarm.alarmIsOccuring = false;
		MusicController.SetVolumeTo("ipod", MusicController.GetStartVol("ipod"), true);
		stopIOSAlarmSound();
		
		// With no indexed alarm, or one whose sound is not "none", the alarm volume saved by
		// TurnOnAlarm is restored; an alarm with sound "none" leaves the volume as it is.
		if (Alarm.testAlarmIndex == -1){
			MusicController.RestoreVolume("alarm");
		} else {
			if (Alarm.alarmsList[Alarm.testAlarmIndex].alarmSound != "none"){
				Dispatcher.LogToConsole("TURNING OFF NOT NONE ALARM, FAIL!: " + Alarm.alarmsList[Alarm.testAlarmIndex].alarmSound);
				MusicController.RestoreVolume("alarm");
			} else {
				Dispatcher.LogToConsole("TURNING OFF NONE ALARM, COOL!: " + Alarm.alarmsList[Alarm.testAlarmIndex]);
			}
		}
		
		_TurnOffVibrate();
	}
	
	public static void SaveRecordedSoundsToFile() {
		// Overwrites the file with one pair of lines per recorded sound: the audio filename, then
		// its dynamicAlarmNames label. Every listed filename needs a label, or the dictionary
		// lookup throws.
		using (var fs = system.openDocFile("recordedsoundnames.txt", "w")) {
			if (fs == null) {
				Dispatcher.LogToConsole("Error opening recordedsoundnames.txt");
				return;
			}
			
			foreach (string audiofilename in _recordedSoundFilenames) {
				fs.WriteLine(audiofilename);
				fs.WriteLine(dynamicAlarmNames[audiofilename]);
			}
		}
	}
	
	public static void ScheduleAllAlarms(bool fpCancelNotifications) {
		// Without the cancel, notifications already pending for disabled alarms stay in place,
		// since only enabled alarms are visited.
		if (fpCancelNotifications) {
			LocalNotificationController.CancelAllNotifications();
		}
		
		foreach (Alarm anAlarm in Alarm.alarmsList) {
			if (anAlarm.alarmEnabled) {
				anAlarm.ScheduleAlarm();
			}
		}
	}
	
	public static void DeleteRecordedSound(string fpSoundName) {
		// Only the in-memory entries are removed. Neither the audio file nor
		// recordedsoundnames.txt is changed here, and keys that are absent are skipped.
		Dispatcher.LogToConsole("Alarm Controller deleting recorded sound " + fpSoundName);
		
		// delete from keys to _recordedSoundNames dictionary
		if (_recordedSoundNames != null && _recordedSoundNames.ContainsKey("frozen:" + fpSoundName))
			_recordedSoundNames.Remove("frozen:" + fpSoundName);
		
		if (_recordedSoundNames != null && _recordedSoundNames.ContainsKey(fpSoundName + " (custom)"))
			_recordedSoundNames.Remove(fpSoundName + " (custom)");
		
		
		// remove from _recordedSoundFilenames array
		if (_recordedSoundFilenames != null && _recordedSoundFilenames.Contains(fpSoundName))
			_recordedSoundFilenames.Remove(fpSoundName);
		
		
		// Remove from dynamic alarm names
		if (dynamicAlarmNames != null && dynamicAlarmNames.ContainsKey(fpSoundName))
			dynamicAlarmNames.Remove(fpSoundName);
		
	}
	
	
	/// <summary>
	/// The names the recorded sounds go by (the keys of _recordedSoundNames without " (custom)"),
	/// in the order _LoadRecordedSounds read them.
	/// </summary>
	public static List<string> recordedSoundNames() {
		List<string> names = new List<string>();
		foreach (string audiofilename in _recordedSoundFilenames) {
			// Scans the whole map once per filename, keeping only " (custom)" keys and stripping
			// that suffix.
			foreach (KeyValuePair<string, string> aName in _recordedSoundNames) {
				if (aName.Value == audiofilename && aName.Key.EndsWith(" (custom)")) {
					names.Add(aName.Key.Substring(0, aName.Key.Length - " (custom)".Length));
				}
			}
		}
		return names;
	}
	
	public static List<string> recordedSoundFilenames() {
		// Returns the live list. _LoadRecordedSounds replaces it with a new instance, so a
		// reference kept across a reload goes stale.
		return _recordedSoundFilenames;
	}
	
	private static void _LoadRecordedSounds() {
		
		// Both collections are reset before reading, so a missing file leaves them empty;
		// dynamicAlarmNames is not reset and keeps earlier labels.
		_recordedSoundNames = new Dictionary<string, string>(); 
		_recordedSoundFilenames = new List<string>();

		using (var fs = system.openDocFile("recordedsoundnames.txt", "r")) {
			if (fs == null) {
				Dispatcher.LogToConsole("Error opening recordedsoundnames.txt");
				return;
			}
			
			int nameNumber = 0;
			
			while (!fs.EndOfStream) {
				string audiofilename = fs.ReadLine();
				string langfilename = fs.ReadLine();
				
				// A pair is skipped unless both names are in the file cache, and skipped pairs do
				// not take a number.
				if (!system.cacheHasKey("recordedsounds/" + audiofilename)) continue;
				if (!system.cacheHasKey("recordedsounds/" + langfilename)) continue;
				
				_recordedSoundNames[langfilename + " (custom)"] = audiofilename;
				
				// give recorded sounds useful names
				nameNumber++;
				
				// Numbering continues past 99, giving labels such as "SOUND 100:" that break the
				// two-digit pattern.
				if (nameNumber > 99) {
					Debug.LogError("100 or more recorded sounds resulting in bad names in dictionary: dynamicAlarmNames");
				}
				
				// Pads to two digits, so the third kept sound is labelled "SOUND 03:".
				string numberPart = nameNumber < 10 ? "0" + nameNumber.ToString() : nameNumber.ToString();
				
				dynamicAlarmNames[audiofilename] = "SOUND " + numberPart + ":";
				
				_recordedSoundFilenames.Add(audiofilename);
			}
			
		}
	}
	
	/// <summary>
	/// The device vibrates for as long as the _vibrator object lives.
	/// </summary>
	private static void _TurnOnVibrate() {
		// Repeated calls keep a single vibrator.
		if (_vibrator == null) {
			_vibrator = new GameObject("Vibrator");
			_vibrator.AddComponent<Vibrator>();
		}
	}
	
	private static void _TurnOffVibrate() {
		Destroy(_vibrator);
		_vibrator = null;
	}
}
