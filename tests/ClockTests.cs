/*
 * Tests the Clock scene through the shared Support helpers. Each test clears state with
 * Support.Fresh, loads the scene with Support.Start, and drives it by taps, static fields and
 * Player.Run or Step. It then reads the result from hand rotations, sprite names, renderers,
 * PlayerPrefs and the loaded level.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class ClockTests
{
	/// <summary>
	/// Folds any angle into [0, 360), including negatives: Angle(-30) gives (-30 + 360) % 360 =
	/// 330.
	/// </summary>
	static float Angle(float a)
	{
		return ((a % 360) + 360) % 360;
	}

	[Fact]
	public void TheClockSceneShowsTheCurrentTimeOnTheLoadedFace()
	{
		Support.Fresh();
		Support.Start("Clock");
		AnalogClock face = (AnalogClock)ClockLoader.inst.currentClock;
		DateTime now = DateTime.Now;
		// When the hand is right, its z plus the expected clockwise angle cancels to 0 modulo 360.
		// The added 0.5 turns the 0..1 range into half a degree of tolerance either way. For
		// example, 3:20 expects 100, so a z of 260 gives 360.5, which folds to 0.5.
		Assert.InRange(Angle(face.hourHand.transform.localEulerAngles.z + (now.Hour % 12) * 30 + now.Minute * 0.5f + 0.5f), 0, 1);
		Assert.InRange(Angle(face.minuteHand.transform.localEulerAngles.z + now.Minute * 6 + now.Second * 0.1f + 0.5f), 0, 1);
		// With no saved alarms, the alarms page shows its empty label.
		Assert.Equal("NO ALARMS", Support.Text(Support.Pages + "AlarmsPage/NoAlarms"));
	}

	static string Sprite(Component face, string path)
	{
		return face.transform.FindChild(path).GetComponent<tk2dSprite>().spriteName;
	}

	[Fact]
	public void EachFaceShowsTheRequiredTimeAndTheAlarmWhileItRings()
	{
		Support.Fresh();
		Support.Start("Clock");
		DateTime today = DateTime.Now;
		try
		{
			// The forced time replaces the clock's own time on both faces. The finally block
			// clears this static field, so a failing assertion cannot leave it set for later
			// tests.
			UserGuideController.requiredTime = "07:30:00";
			ClockLoader.load(1);
			Player.Run(0.1f);
			Component face = ClockLoader.inst.currentClock;
			// '_' + today.Day % 10 keeps only the last digit of the date, so the 23rd expects
			// "_3".
			Assert.Equal(new[] { "_7", "_3", "_0", "AM", (today.Month).ToString(), "_" + today.Day % 10 },
				new[] { Sprite(face, "H2"), Sprite(face, "M1"), Sprite(face, "M2"), Sprite(face, "AM"), Sprite(face, "Month"), Sprite(face, "Date2") });
			// The weekday marks count down from Sunday: Sunday (0) lights Day7 and Monday (1)
			// lights Day6.
			Assert.True(face.transform.FindChild("Day" + (7 - (int)today.DayOfWeek)).GetComponent<Renderer>().enabled);

			ClockLoader.load(2);
			Player.Run(0.1f);
			face = ClockLoader.inst.currentClock;
			Assert.Equal(new[] { "7", "30", ((int)today.DayOfWeek).ToString(), today.Day.ToString(), today.Month.ToString() },
				new[] { Sprite(face, "Hour/Top/TopItem1"), Sprite(face, "Minute/Top/TopItem1"), Sprite(face, "DayOfWeek/Top/TopItem1"), Sprite(face, "DayOfMonth/Top/TopItem1"), Sprite(face, "Month/Top/TopItem1") });
			Assert.Equal(new[] { true, false }, new[] { face.transform.FindChild("AM").renderer.enabled, face.transform.FindChild("PM").renderer.enabled });
			// Moving the forced time to 19:31 and stepping one frame turns the flip face's minute
			// to 31 and moves its mark from AM to PM.
			UserGuideController.requiredTime = "19:31:00";
			Player.Step();
			Assert.Equal("31", Sprite(face, "Minute/Top/TopItem1"));
			Assert.Equal(new[] { false, true }, new[] { face.transform.FindChild("AM").renderer.enabled, face.transform.FindChild("PM").renderer.enabled });
			// The five displays and the copy of the old minute flipping away.
			Assert.Equal(6, face.GetComponentsInChildren<FlipDisplay>().Length);
		}
		finally
		{
			UserGuideController.requiredTime = null;
		}
		// The flip face's alarm indicator follows the static flag on the next frame, both on and
		// off.
		Alarm.alarmIsOccuring = true;
		Player.Step();
		Assert.True(((FlipClock)ClockLoader.inst.currentClock).alarmIndicator.renderer.enabled);
		Alarm.alarmIsOccuring = false;
		Player.Step();
		Assert.False(((FlipClock)ClockLoader.inst.currentClock).alarmIndicator.renderer.enabled);
	}

	[Fact]
	public void TheChosenClockStyleIsLoadedCheckedAndKept()
	{
		Support.Fresh();
		Support.Start("Clock");
		Support.Tap("UI/TabBar/SettingsTab");
		Support.Tap("UI/Settings/ClockList/DIGITAL");
		Assert.IsType<DigitalClock>(ClockLoader.inst.currentClock);
		// The checkmark is placed at the height of the chosen row. Restarting the scene below
		// keeps the chosen style.
		Assert.Equal(Device.Find("UI/Settings/ClockList/DIGITAL").transform.position.y, Device.Find("UI/Settings/Checkmark").transform.position.y);

		Support.Start("Clock");
		Assert.IsType<DigitalClock>(ClockLoader.inst.currentClock);
	}

	[Fact]
	public void ATabShowsItsViewAloneAndSetsTheStatusBar()
	{
		Support.Fresh();
		Support.Start("Clock");
		// statusBarVisible is an int exported by the native library. Switching to the clock tab
		// sets it to 1, and switching to the settings tab sets it to 0.
		IntPtr visible = NativeLibrary.GetExport(NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "lib__Internal.so")), "statusBarVisible");
		Support.Tap("UI/TabBar/ClockTab");
		Assert.True(Device.Find("UI/ClockView") != null);
		Assert.Null(Device.Find("UI/AlarmsTab"));
		Assert.Equal(1, Marshal.ReadInt32(visible));
		Support.Tap("UI/TabBar/SettingsTab");
		Assert.True(Device.Find("UI/Settings") != null);
		Assert.Null(Device.Find("UI/ClockView"));
		Assert.Equal(0, Marshal.ReadInt32(visible));
	}

	[Fact]
	public void TheUserGuideLoadsWhenAskedOrOnceTheFirstTime()
	{
		Support.Fresh();
		Support.Start("Clock");
		// Without the FirstTime pref, the check stays in Clock. With the pref set to 1, the guide
		// loads and the pref drops to 0. Passing true loads the guide regardless of the pref.
		UserGuideController.CheckUserGuide(false);
		Player.Step();
		Assert.Equal("Clock", Application.loadedLevelName);
		PlayerPrefs.SetInt("FirstTime", 1);
		UserGuideController.CheckUserGuide(false);
		Player.Step();
		Assert.Equal("UserGuide", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
		Support.Start("Clock");
		UserGuideController.CheckUserGuide(true);
		Player.Step();
		Assert.Equal("UserGuide", Application.loadedLevelName);
	}
}
