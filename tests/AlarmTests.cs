/*
 * Checks the static Alarm.alarmsList round trip through SaveAlarms and LoadAlarmsFromFile in the
 * directory Support.Fresh returns. It also checks the decoding of one slot line and
 * AlarmMathUtil's time to an alarm's next occurrence.
 */
using System;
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
		// Twelve fields, a count the third test shows is refused, so this slot and the empty slot
		// 1 must both be left out of the two alarms loaded.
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

	[Fact]
	public void TheNextOccurrenceIsLaterTodayTomorrowOrTheNextSetDay()
	{
		DateTime now = DateTime.Now;
		DateTime later = now.AddMinutes(30), earlier = now.AddMinutes(-30);
		Func<Alarm, double> hours = a => AlarmMathUtil.GetTimeToNextOccurance(a).TotalHours;
		// The alarm drops seconds, so 30 minutes ahead gives 29 to 30 minutes, and 30 minutes
		// behind wraps to tomorrow at just under 23.5 hours.
		Assert.InRange(hours(new Alarm { alarmHour = later.Hour, alarmMinute = later.Minute }), 0.48, 0.5);
		Assert.InRange(hours(new Alarm { alarmHour = earlier.Hour, alarmMinute = earlier.Minute }), 23.48, 23.5);
		// Day bits are 1 << DayOfWeek, so a time already passed today, with only the day after
		// tomorrow set, waits just under 48 hours.
		int inTwoDays = 1 << (int)earlier.AddDays(2).DayOfWeek;
		Assert.InRange(hours(new Alarm { alarmHour = earlier.Hour, alarmMinute = earlier.Minute, repeatMask = 128 + inTwoDays }), 47.48, 47.5);
		Assert.InRange(hours(new Alarm { alarmHour = earlier.Hour, alarmMinute = earlier.Minute, repeatMask = 1 << (int)earlier.DayOfWeek }), 24 * 7 - 0.52, 24 * 7 - 0.5);
	}

	[Fact]
	public void ASlotWithTheWrongFieldCountOrABadNumberIsNotTakenWhole()
	{
		Alarm alarm = new Alarm();
		alarm.DecodeFromString("Gym|4|birds|x|0|7|5|y|y|0|0|0");
		Assert.Equal(-1, alarm.alarmID);
		// Thirteen fields are taken, but the unreadable "seven" leaves alarmHour at the 8 asserted
		// below.
		alarm.DecodeFromString("Gym|4|birds|x|0|seven|5|y|y|0|0|0|sum");
		Assert.Equal(new object[] { "Gym", 4, 0, 8 }, new object[] { alarm.alarmName, alarm.alarmID, alarm.minigameID, alarm.alarmHour });
	}
}
