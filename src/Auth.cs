/// <summary>
/// Checksum of an alarm's fields and the first use date, appended to each alarm slot.
/// </summary>
public class Auth {
	public string GetChecksumForAlarm(Alarm alarm, string firstUseDate) {
		string s = alarm.alarmName + alarm.alarmID + alarm.alarmSound + alarm.notificationSound + alarm.minigameID
			+ alarm.alarmHour + alarm.alarmMinute + alarm.alarmEnabled + alarm.snoozeAllowed + alarm.repeatMask
			+ alarm.snoozeCount + alarm.oneTimeWentOff + firstUseDate;
		uint sum = 17;
		foreach (char c in s) {
			sum = sum * 31 + c;
		}
		return sum.ToString("x8");
	}
}
