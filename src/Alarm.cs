/*
 * Holds one alarm's settings and the shared list of all alarms, and moves them between storage,
 * the notification scheduler and the sounding-alarm controller. Each alarm is stored as one
 * pipe-separated record under AlarmFilename(alarmID): SaveToFile writes twelve fields plus a
 * checksum, and DecodeFromString reads them back in the same order. LoadAlarmsFromFile rebuilds
 * alarmsList from every slot. SaveAlarms writes the list back and cancels pending notifications,
 * so callers reschedule afterwards. StartAlarm reloads the list and points testAlarmIndex at the
 * matching alarm before AlarmController.TurnOnAlarm reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class Alarm {
	/// <summary>
	/// Null until LoadAlarmsFromFile runs, which must happen before saving, scheduling or the list
	/// pages iterate it.
	/// </summary>
	public static List<Alarm> alarmsList = null;
	
	public string alarmName = "";
	/// <summary>
	/// -1 marks an alarm with no storage slot: LoadAlarmsFromFile drops such records and
	/// ScheduleAlarm skips them.
	/// </summary>
	public int alarmID = -1;
	public string alarmSound = "";
	public string notificationSound = "";
	public int minigameID = -1;
	public int alarmHour = 8;
	public int alarmMinute = 0;
	public bool alarmEnabled = true;
	public bool snoozeAllowed = true;
	/// <summary>
	/// Bit i set means the alarm repeats on day i; 0 means a one-time alarm.
	/// </summary>
	public int repeatMask = 0;
	public int snoozeCount = 0;
	public int oneTimeWentOff = 0;
	
	public static bool alarmIsOccuring = false;
	public const int SNOOZE_MINUTES = 10;
	public const int MIN_MINUTES_BETWEEN_ALARMS = 2;
	
	public static bool saveStateDirty = true;
	
	/// <summary>
	/// Index into alarmsList of the alarm that is sounding, or -1 when none; read by TurnOnAlarm,
	/// TurnOffAlarm and the snooze popup.
	/// </summary>
	public static int testAlarmIndex = -1;
	
	public static bool allowMultiSoundKiipReward = false;
	
	public void DecodeFromString(string fpEncodedString) {
		// Null or empty input leaves every field at its current value.
		if (fpEncodedString == null || fpEncodedString == "") {
			return;
		}
		
		// Thirteen parts are required: the twelve fields written by SaveToFile plus the trailing
		// checksum, which is not checked here. A name containing '|' changes the count, and the
		// record is then ignored.
		string[] lParts = fpEncodedString.Split("|"[0]);
		if (lParts.Length != 13) {
			return;
		}
		
		try {
			alarmName = lParts[0];
			alarmID = System.Int32.Parse(lParts[1]);
			alarmSound = lParts[2];
			notificationSound = lParts[3];
			minigameID = System.Int32.Parse(lParts[4]);
			alarmHour = System.Int32.Parse(lParts[5]);
			alarmMinute = System.Int32.Parse(lParts[6]);
			alarmEnabled = lParts[7] == "y";
			snoozeAllowed = lParts[8] == "y";
			repeatMask = System.Int32.Parse(lParts[9]);
			snoozeCount = System.Int32.Parse(lParts[10]);
			oneTimeWentOff = System.Int32.Parse(lParts[11]);
		} catch (System.Exception) {
			return;
		}
	}
	
	public void SetRepeat(int fpDayIndex, bool fpOccurs) {
		// Example: day 1 gives mask 2; with repeatMask 5 and fpOccurs true, (5 & ~2) + 2 = 7, and
		// with false it stays 5.
		int lMask = (int)(Mathf.Pow (2, fpDayIndex));
		repeatMask = (repeatMask & ~lMask) + (fpOccurs ? lMask : 0);
	}
	
	public void ScheduleAlarm() {
		bool lOneTime = repeatMask == 0;
		
		string alarmMinuteString = alarmMinute.ToString();
		if (alarmMinute < 10){
			alarmMinuteString = "0" + alarmMinuteString;
		}
		string alarmHourMinuteString = alarmHour.ToString() + ":" + alarmMinuteString + " (" + (lOneTime ? "one time" : "repeat") + ")";
		
		
		// Alarms without a slot are neither scheduled nor cancelled.
		if (alarmID == -1){
			return;
		}
		
		// A disabled alarm, or a one-time alarm other than ID 0 that has already gone off, gets a
		// cancel request instead of a schedule.
		if (!alarmEnabled || (lOneTime && alarmID != 0 && oneTimeWentOff != 0)) {
			Dispatcher.LogToConsole("Canceling alarm " + alarmName + " ("+alarmHourMinuteString+")!");
			LocalNotificationController.ScheduleLocalNotification(-1, -1, "CANCEL_NOTIFY " + alarmID, null);
		} else {
			System.TimeSpan lTimeDiff = AlarmMathUtil.GetTimeToNextOccurance(this);
			// Seconds is only the seconds component, while TotalMinutes is truncated to whole
			// minutes, so 1 h 5 min 30 s gives 65 minutes and 30 seconds.
			int lSeconds = lTimeDiff.Seconds;
			int lMinutes = (int)lTimeDiff.TotalMinutes;

			// In the editor every alarm fires 30 seconds from now.
			if (Application.isEditor) {
				lSeconds = 30;
				lMinutes = 0;
			}

			Dispatcher.LogToConsole("Scheduling alarm " + alarmName + " (" + alarmHourMinuteString + ") in " + lMinutes + " minutes and " + lSeconds + " seconds!");

			System.DateTime lAlarmInstant = System.DateTime.Now.AddMinutes(lMinutes).AddSeconds(lSeconds);
			string lMessage = "THIS SHOULDN'T APPEAR" + (Application.isEditor ? "_" + lAlarmInstant.ToString() : "");
			
			LocalNotificationController.ScheduleLocalNotification(
				Application.isEditor ? 0 : lMinutes,
				Application.isEditor ? 30 : lSeconds,
				lMessage, notificationSound);
		}
	}
	
	private void SaveToFile() {
		StringBuilder lAuthString = new StringBuilder();
		lAuthString.Append(alarmName).Append("|");
		lAuthString.Append(alarmID).Append("|");
		lAuthString.Append(alarmSound).Append("|");
		lAuthString.Append(notificationSound).Append("|");
		lAuthString.Append(minigameID).Append("|");
		lAuthString.Append(alarmHour.ToString()).Append("|");
		lAuthString.Append(alarmMinute.ToString()).Append("|");
		lAuthString.Append(alarmEnabled ? "y" : "n").Append("|");
		lAuthString.Append(snoozeAllowed ? "y" : "n").Append("|");
		lAuthString.Append(repeatMask.ToString()).Append("|");
		lAuthString.Append(snoozeCount.ToString()).Append("|");
		lAuthString.Append(oneTimeWentOff.ToString()).Append("|");
		
		Auth lAuthenticator = new Auth();
		
		if (tk2dRoot.restartTime == System.DateTime.MinValue) {
			Debug.LogWarning("WTF???? " + tk2dRoot.restartTime);
		}

		// The checksum depends on this alarm's values and PrefsX.first_use_date, and it becomes
		// the thirteenth part that DecodeFromString counts.
		lAuthString.Append(lAuthenticator.GetChecksumForAlarm(this, PrefsX.first_use_date));
		
		system.setCachedFileString(Alarm.AlarmFilename(alarmID), lAuthString.ToString());
	}
	
	public void CopyFrom(Alarm other) {
		alarmName = other.alarmName;
		alarmID = other.alarmID;
		alarmSound = other.alarmSound;
		notificationSound = other.notificationSound;
		minigameID = other.minigameID;
		alarmHour = other.alarmHour;
		alarmMinute = other.alarmMinute;
		alarmEnabled = other.alarmEnabled;
		snoozeAllowed = other.snoozeAllowed;
		repeatMask = other.repeatMask;
		snoozeCount = other.snoozeCount;
		oneTimeWentOff = other.oneTimeWentOff;
	}
	
	public static void SaveAlarms() {
		ActuallySaveAlarms(true);
	}
	
	public static void ActuallySaveAlarms(bool cancelNotifications) {
		// Every alarm is rewritten, not only changed ones.
		foreach (Alarm alarm in alarmsList) {
			alarm.SaveToFile();
		}
		
		if (cancelNotifications) {
			LocalNotificationController.CancelAllNotifications();
		}
		
		saveStateDirty = true;
	}
	
	public static void LoadAlarmsFromFile() {
		alarmsList = new List<Alarm>();
		// Slots are read in index order, so alarmsList ends up ordered by slot.
		for (int i = 0; i < GetMaxAlarmsCount(); i++){
			Alarm alarm = new Alarm();
			string lString = system.getCachedFileString(Alarm.AlarmFilename(i));
			alarm.DecodeFromString(lString);
			// Records that leave alarmID at -1, such as empty or malformed ones, are skipped.
			if (alarm.alarmID > -1) {
				alarmsList.Add(alarm);
			}
		}
		
		// Writes the loaded alarms back without cancelling notifications already scheduled.
		Alarm.ActuallySaveAlarms(false);
	}
	
	public void StartAlarm(){
		// The list is replaced by a fresh load, so this instance is matched by alarmID and not by
		// reference.
		LoadAlarmsFromFile();
        if (Alarm.alarmsList == null){
			return;
		}

        for (int i = 0; i < Alarm.alarmsList.Count; i++) {
            // The listed alarm with this alarmID, at any position; TurnOnAlarm plays
            // alarmsList[testAlarmIndex].
            if (Alarm.alarmsList[i].alarmID != alarmID) continue;

			alarmIsOccuring = true;
			testAlarmIndex = i;
			
			AlarmController.TurnOnAlarm();
 
			return;
		}
	}
	
	public static void ResetAlarmOccurance() {
		alarmIsOccuring = false;
	}
}
