using System.IO;
using Xunit;

public class AlarmTests
{
	[Fact]
	public void SavedAlarmsComeBackWithEveryFieldAndBadSlotsAreLeftOut()
	{
		string dir = Support.Fresh();
		Alarm.alarmsList = new System.Collections.Generic.List<Alarm> {
			new Alarm { alarmName = "Gym", alarmID = 0, alarmSound = "birds", notificationSound = "birds.caf", minigameID = 2, alarmHour = 7, alarmMinute = 5, alarmEnabled = false, snoozeAllowed = false, repeatMask = 130, snoozeCount = 1, oneTimeWentOff = 1 },
			new Alarm { alarmName = "Work", alarmID = 3, alarmHour = 21, alarmMinute = 45 },
		};
		Alarm.SaveAlarms();
		File.WriteAllText(Path.Combine(dir, Alarm.AlarmFilename(1)), "");
		File.WriteAllText(Path.Combine(dir, Alarm.AlarmFilename(2)), "Bad|2|x|y|0|7|5|y|y|0|0|0");

		Alarm.alarmsList = null;
		Alarm.LoadAlarmsFromFile();

		Assert.Equal(2, Alarm.alarmsList.Count);
		Alarm gym = Alarm.alarmsList[0], work = Alarm.alarmsList[1];
		Assert.Equal(new object[] { "Gym", 0, "birds", "birds.caf", 2, 7, 5, false, false, 130, 1, 1 },
			new object[] { gym.alarmName, gym.alarmID, gym.alarmSound, gym.notificationSound, gym.minigameID, gym.alarmHour, gym.alarmMinute, gym.alarmEnabled, gym.snoozeAllowed, gym.repeatMask, gym.snoozeCount, gym.oneTimeWentOff });
		Assert.Equal(new object[] { "Work", 3, 21, 45, true, true, 0 },
			new object[] { work.alarmName, work.alarmID, work.alarmHour, work.alarmMinute, work.alarmEnabled, work.snoozeAllowed, work.repeatMask });
	}
}
