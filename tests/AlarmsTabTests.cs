/*
 * Drives the Clock scene's alarms tab by tapping, dragging and typing into objects found by path.
 * It then checks the rows shown, the edit page, Alarm.alarmsList, the slot files and the scheduled
 * notifications. Each test calls Support.Fresh first, may seed alarms with Support.Keep, and then
 * starts the scene. PickTime and tempAlarm mean something only while the edit page is open after
 * ADD or a row's Edit. Expected times are built from DateTime.Now, so alarms a few minutes either
 * side of now fall today or tomorrow.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The alarms tab of the Clock scene, driven by taps as a user would.
public class AlarmsTabTests
{
	const string Edit = Support.Pages + "EditPage/";

	/// <summary>
	/// Row of the 12-hour picker for a 24-hour hour, with 1 o'clock at row 0: hour 13 gives row 0,
	/// and hours 0 and 12 both read as 12, giving row 11.
	/// </summary>
	static int Row12(int hour)
	{
		return (hour % 12 == 0 ? 12 : hour % 12) - 1;
	}

	// Drags the time picker from the edit page's current time to h:m (24-hour).
	static void PickTime(int h, int m)
	{
		// Each wheel moves by the row difference from tempAlarm's current time. From 9:00 to 12:05
		// the hours move 11 - 8 = 3 rows, the minutes 5, and the meridian 1 (AM is 0, PM is 1).
		Alarm a = AlarmsTab.inst.tempAlarm;
		Device.Drag(Device.Find(Edit + "TimePicker/Hours"), 0, Row12(h) - Row12(a.alarmHour));
		Device.Drag(Device.Find(Edit + "TimePicker/Minutes"), 0, m - a.alarmMinute);
		Device.Drag(Device.Find(Edit + "TimePicker/Meridian"), 0, (h >= 12 ? 1 : 0) - (a.alarmHour >= 12 ? 1 : 0));
	}

	/// <summary>
	/// Fails unless exactly one notification is scheduled, and returns its fire date.
	/// </summary>
	static DateTime Only(LocalNotification[] scheduled)
	{
		Assert.Single(scheduled);
		return scheduled[0].fireDate;
	}

	[Fact]
	public void AddingAnAlarmListsStoresAndSchedulesIt()
	{
		string dir = Support.Fresh();
		// Console output is captured only while the scene starts, so the log can be checked for a
		// "less than zero" message, and is then restored.
		TextWriter stdout = Console.Out, log = new StringWriter();
		Console.SetOut(log);
		Support.Start("Clock");
		Console.SetOut(stdout);
		Assert.DoesNotContain("less than zero", log.ToString());
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Assert.Equal("ADD ALARM", Support.Text("UI/AlarmsTab/Title"));
		// A new alarm starts at the next hour, with 23 wrapping to 0.
		Assert.Equal((DateTime.Now.Hour + 1) % 24, AlarmsTab.inst.tempAlarm.alarmHour);

		PickTime(12, 5);
		// Day2 sets bit 1 << 2, Tuesday, giving mask 128 + 4 = 132. Snooze turns off the snooze a
		// new alarm starts with.
		Support.Tap(Edit + "Day2");
		Support.Tap(Edit + "Snooze");
		Support.Tap(Edit + "SAVE");

		Assert.Equal("12:05", Support.Text(Support.Row + "0/AlarmView(Clone)/Time"));
		Assert.Equal("PM", Support.Text(Support.Row + "0/AlarmView(Clone)/Meridian"));
		Alarm alarm = Alarm.alarmsList[0];
		Assert.Equal(new object[] { 0, 12, 5, 128 + 4, false }, new object[] { alarm.alarmID, alarm.alarmHour, alarm.alarmMinute, alarm.repeatMask, alarm.snoozeAllowed });
		Assert.StartsWith("|0|||-1|12|5|y|n|132|", File.ReadAllText(Path.Combine(dir, Alarm.AlarmFilename(0))));
		DateTime next = Only(NotificationServices.scheduledLocalNotifications);
		Assert.Equal(DayOfWeek.Tuesday, next.DayOfWeek);
		Assert.Equal(new TimeSpan(12, 5, 0), next.TimeOfDay);

		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		// The next new alarm has snooze on again. Day2, Day4 and Day2 toggle Tuesday on and off
		// and leave only Thursday, 128 + 16.
		Assert.True(AlarmsTab.inst.editPage.GetComponent<AlarmEditPage>().tglSnooze.isOn);
		Support.Tap(Edit + "Day2");
		Support.Tap(Edit + "Day4");
		Support.Tap(Edit + "Day2");
		Assert.Equal(128 + 16, AlarmsTab.inst.tempAlarm.repeatMask);
	}

	[Fact]
	public void NamingAnAlarmShowsTheNameAndTypingNothingKeepsIt()
	{
		Support.Fresh();
		Support.Start("Clock");
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Support.Tap(Edit + "Options/NAME");
		TouchScreenKeyboard.Type("Gym");
		Player.Run(0.2f);
		Support.Tap(Support.Pages + "NamePage/BACK");
		Assert.Equal("GYM", Support.Text(Edit + "NameValue"));
		Support.Tap(Edit + "SAVE");
		Assert.Equal("GYM", Support.Text(Support.Row + "0/AlarmView(Clone)/Name"));

		Support.Tap(Support.Row + "0/AlarmView(Clone)/Edit");
		Support.Tap(Edit + "Options/NAME");
		TouchScreenKeyboard.Type("");
		Player.Run(0.2f);
		Support.Tap(Support.Pages + "NamePage/BACK");
		Assert.Equal("GYM", Support.Text(Edit + "NameValue"));
	}

	[Fact]
	public void EditingAnAlarmMovesItsRowAndNotificationAndCancellingANewOneAddsNothing()
	{
		Support.Fresh();
		Support.Keep(new Alarm { alarmName = "Work", alarmID = 0, alarmHour = 6, alarmMinute = 30, snoozeAllowed = false });
		Support.Start("Clock");
		Support.Tap(Support.Row + "0/AlarmView(Clone)/Edit");
		Assert.Equal("EDIT ALARM", Support.Text("UI/AlarmsTab/Title"));
		Assert.False(AlarmsTab.inst.editPage.GetComponent<AlarmEditPage>().tglSnooze.isOn);
		// Hour 0 is midnight: the row reads 12:15 while the notification fires at 00:15.
		PickTime(0, 15);
		Support.Tap(Edit + "SAVE");
		Assert.Equal("12:15", Support.Text(Support.Row + "0/AlarmView(Clone)/Time"));
		Assert.Equal(new TimeSpan(0, 15, 0), Only(NotificationServices.scheduledLocalNotifications).TimeOfDay);

		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Support.Tap(Edit + "CANCEL");
		Assert.Single(Alarm.alarmsList);
		Assert.Null(Device.Find(Support.Row + "1/AlarmView(Clone)"));
	}

	[Fact]
	public void RemovingAnAlarmTakesItsRowSlotAndNotification()
	{
		string dir = Support.Fresh();
		Support.Keep(new Alarm { alarmName = "Work", alarmID = 0, alarmHour = 6, alarmMinute = 30 });
		Support.Start("Clock");
		// The two switch taps turn the alarm off and on again. Remove tapped before EDIT and
		// ShowRemove does not take the alarm, so one notification is still scheduled.
		Support.Tap(Support.Row + "0/AlarmView(Clone)/Switch");
		Support.Tap(Support.Row + "0/AlarmView(Clone)/Switch");
		Support.Tap(Support.Row + "0/AlarmView(Clone)/Remove");
		Assert.Single(NotificationServices.scheduledLocalNotifications);

		Support.Tap(Support.Pages + "AlarmsPage/EDIT");
		Support.Tap(Support.Row + "0/AlarmView(Clone)/ShowRemove");
		Support.Tap(Support.Row + "0/AlarmView(Clone)/Remove");
		Assert.Null(Device.Find(Support.Row + "0/AlarmView(Clone)"));
		Assert.True(Device.Find(Support.Pages + "AlarmsPage/NoAlarms") != null);
		Assert.False(File.Exists(Path.Combine(dir, Alarm.AlarmFilename(0))));
		Assert.Empty(NotificationServices.scheduledLocalNotifications);
	}

	[Fact]
	public void AnAddedAlarmTakesItsSlotsPlaceInTheSameOrderAfterASecondStart()
	{
		Support.Fresh();
		// Ids 0 and 2 leave slot 1 free, so the added alarm takes id 1 and sits between B and A,
		// which stays at row 2.
		Support.Keep(new Alarm { alarmName = "B", alarmID = 0, alarmHour = 9 }, new Alarm { alarmName = "A", alarmID = 2, alarmHour = 7 });
		Support.Start("Clock");
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Support.Tap(Edit + "SAVE");
		// The second pass clears the list and starts the scene again, so the same order must come
		// back from the slot files.
		for (int start = 0; start < 2; start++)
		{
			Assert.Equal("B", Support.Text(Support.Row + "0/AlarmView(Clone)/Name"));
			Assert.Equal(1, Alarm.alarmsList[1].alarmID);
			Assert.Equal("A", Support.Text(Support.Row + "2/AlarmView(Clone)/Name"));
			Alarm.alarmsList = null;
			Support.Start("Clock");
		}
	}

	[Fact]
	public void EachEnabledAlarmGetsOneNotificationAndTheSwitchTurnsAnAlarmOnAndOff()
	{
		Support.Fresh();
		DateTime now = DateTime.Now;
		// Later fires today, and Earlier starts off and would fire tomorrow. Weekly sets only the
		// day three days ahead, so its time of now waits three days. The -1.1 to 0.1 minute
		// windows allow for the seconds dropped from each alarm time.
		DateTime later = now.AddMinutes(90), earlier = now.AddMinutes(-90);
		int otherDay = (int)now.AddDays(3).DayOfWeek;
		Support.Keep(
			new Alarm { alarmName = "Later", alarmID = 0, alarmHour = later.Hour, alarmMinute = later.Minute },
			new Alarm { alarmName = "Earlier", alarmID = 1, alarmHour = earlier.Hour, alarmMinute = earlier.Minute, alarmEnabled = false },
			new Alarm { alarmName = "Weekly", alarmID = 2, alarmHour = now.Hour, alarmMinute = now.Minute, repeatMask = 128 + (1 << otherDay) });
		Support.Start("Clock");
		Support.Tap(Support.Pages + "AlarmsPage/EDIT");
		Support.Tap(Support.Pages + "AlarmsPage/EDIT");
		Assert.False(Device.Find(Support.Row + "1/AlarmView(Clone)/Switch").GetComponent<Toggle>().isOn);

		Support.Tap(Support.Row + "1/AlarmView(Clone)/Switch");
		Assert.True(Alarm.alarmsList[1].alarmEnabled);
		LocalNotification[] all = NotificationServices.scheduledLocalNotifications;
		Assert.Equal(3, all.Length);
		Assert.InRange((all[0].fireDate - later).TotalMinutes, -1.1, 0.1);
		Assert.InRange((all[1].fireDate - earlier.AddDays(1)).TotalMinutes, -1.1, 0.1);
		Assert.InRange((all[2].fireDate - now.AddDays(3)).TotalMinutes, -1.1, 0.1);

		Support.Tap(Support.Row + "1/AlarmView(Clone)/Switch");
		Assert.False(Alarm.alarmsList[1].alarmEnabled);
		Assert.Equal(2, NotificationServices.scheduledLocalNotifications.Length);
	}

	[Fact]
	public void SavingASecondAlarmWithASoundWarnsAndAnEarlierOneTimeAlarmNeedsATap()
	{
		Support.Fresh();
		Support.Keep(new Alarm { alarmName = "One", alarmID = 0, alarmHour = 6, alarmSound = "birds" });
		Support.Start("Clock");
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		DateTime earlier = DateTime.Now.AddMinutes(-1);
		Alarm added = AlarmsTab.inst.tempAlarm;
		added.alarmHour = earlier.Hour;
		added.alarmMinute = earlier.Minute;
		added.alarmSound = "radio";
		// The dialog's answer is queued before SAVE opens it, picking its first button. The added
		// alarm is a minute in the past, which the test expects to set PrefsX.need2tapt to 1.
		chartboost.answer(0);
		Support.Tap(Edit + "SAVE");

		Assert.Equal("TWO ALARM SOUNDS SELECTED", chartboost.lastTitle);
		Assert.Equal("CHANGE SOUND", chartboost.lastButtons[0]);
		Assert.Single(AlarmsTab.inst.pageStack);
		Assert.Equal(2, Alarm.alarmsList.Count);
		Assert.Equal(1, PrefsX.need2tapt);
	}

	[Fact]
	public void MonteIsLockedUntilBoughtThenItsChoiceIsKeptAndChecked()
	{
		Support.Fresh();
		Support.Start("Clock");
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Support.Tap(Edit + "Minigames");
		// The trailing star marks a game not yet bought, and choosing that row stores no
		// MinigameID.
		Support.Tap(Support.Pages + "MinigamesPage/List/MONTE CARLO *");
		MinigamesPage page = (MinigamesPage)AlarmsTab.inst.minigamesPage;
		Assert.True(page.checkmark.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("MinigameID"));

		// After the purchase the row's name loses its star. Choosing it then stores minigame 2 and
		// moves the checkmark level with that row.
		StoreKitBinding.completePurchaseForTest(PurchaseManager.MINIGAME_1_PID);
		Support.Tap(Support.Pages + "MinigamesPage/BACK");
		Support.Tap(Edit + "Minigames");
		Support.Tap(Support.Pages + "MinigamesPage/List/MONTE CARLO");
		Assert.Equal(2, PlayerPrefs.GetInt("MinigameID"));
		Assert.Equal(Device.Find(Support.Pages + "MinigamesPage/List/MONTE CARLO").transform.position.y, page.checkmark.transform.position.y);
	}
}
