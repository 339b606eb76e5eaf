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
		NotificationServices.CancelAllLocalNotifications();
		chartboost.answers.Clear();
		return dir;
	}

	// Loads a scene of the host as the player would and runs it for a moment.
	public static void Start(string scene)
	{
		Scenes.RegisterAll();
		Player.LoadNow(scene);
		Player.Run(0.5f);
	}
}
