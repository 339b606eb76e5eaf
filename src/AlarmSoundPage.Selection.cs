using UnityEngine;
using System.Collections.Generic;

public partial class AlarmSoundPage {
	/// <summary>
	/// A built-in row's ID is the key of its sound in AlarmController's tables; a recorded row
	/// (ID -1) picks the recorded sound at the clicked row. The pick becomes the alarm's sound,
	/// its file the notification's sound ("none" gives none), and is previewed.
	/// </summary>
	public void listItemClicked(int id) {
		string sound = null;
		
		foreach (Dictionary<int, string> table in new Dictionary<int, string>[] { AlarmController.alarmSounds, AlarmController.ringtones, AlarmController.alarmAndVoice }) {
			if (table.ContainsKey(id)) sound = table[id];
		}
		
		int row = list_recordedSounds.selectedIndex;
		if (id == -1 && row >= 0 && row < AlarmController.recordedSoundNames().Count) {
			sound = AlarmController.recordedSoundNames()[row];
		}
		
		if (sound == null) return;
		
		alarmsTab.tempAlarm.alarmSound = sound;
		alarmsTab.tempAlarm.notificationSound = sound == "none" ? "" : id == -1 ? AlarmController.recordedSoundFilenames()[row] : sound + ".caf";
		SelectSound(id);
	}
	
	/// <summary>
	/// The label of a recorded sound by that name (any case), else the name without the prefix.
	/// </summary>
	public string prettyName(string name, string prefix) {
		foreach (KeyValuePair<string, string> label in AlarmController.dynamicAlarmNames) {
			if (string.Equals(label.Key, name, System.StringComparison.OrdinalIgnoreCase)) return label.Value;
		}
		
		if (name.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase)) return name.Substring(prefix.Length);
		return name;
	}
}
