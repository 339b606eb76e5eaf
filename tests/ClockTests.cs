using System;
using UnityEngine;
using Xunit;

public class ClockTests
{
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
		Assert.InRange(Angle(face.hourHand.transform.localEulerAngles.z + (now.Hour % 12) * 30 + now.Minute * 0.5f + 0.5f), 0, 1);
		Assert.InRange(Angle(face.minuteHand.transform.localEulerAngles.z + now.Minute * 6 + now.Second * 0.1f + 0.5f), 0, 1);
		Assert.Equal("NO ALARMS", Support.Text(Support.Pages + "AlarmsPage/NoAlarms"));
	}
}
