using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty data folder, with no scene, no alarms and no notifications.
public static class Support
{
	public static string Fresh()
	{
		string dir = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("PROGRAM_DATA_PATH", dir);
		Player.Reset();
		Alarm.alarmsList = null;
		Alarm.alarmIsOccuring = false;
		Alarm.testAlarmIndex = -1;
		AlarmsTab.transitionActive = false;
		NotificationServices.CancelAllLocalNotifications();
		chartboost.answers.Clear();
		return dir;
	}

	public const string Pages = "UI/AlarmsTab/alarms_ui/SubPageManager/";
	public const string Row = Pages + "AlarmsPage/Scroll/Payload/Container/Group1/Slot";

	// Taps the object at the path (see Device.Find) and lets the page transitions end.
	public static void Tap(string path)
	{
		GameObject go = Device.Find(path);
		Assert.True(go != null, "no object " + path);
		Device.Tap(go);
		Player.Run(0.6f);
	}

	public static string Text(string path)
	{
		return Device.Find(path).GetComponent<tk2dTextMesh>().text;
	}

	// Keeps alarms in their slots, as a saved list of an earlier start.
	public static void Keep(params Alarm[] alarms)
	{
		Alarm.alarmsList = new System.Collections.Generic.List<Alarm>(alarms);
		Alarm.SaveAlarms();
		Alarm.alarmsList = null;
	}

	// Loads a scene of the host as the player would and runs it for a moment.
	public static void Start(string scene)
	{
		Scenes.RegisterAll();
		Player.LoadNow(scene);
		Player.Run(1f);
	}
}
