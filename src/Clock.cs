/*
 * Base for the clock faces. Each frame Update reads the time, either the device clock or a
 * required time string with two-digit fields at positions 0, 3 and 6, splits it into 12-hour
 * fields, weekday, day and month, and calls updateClock for the subclass to draw. While no time is
 * required it also calls setAlarmActive on each change of Alarm.alarmIsOccuring. The static day
 * and month name lists are built by the first Awake and shared by all faces.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Clock : MonoBehaviour 
{
	public static List<string> dayNames = null;
	
	public static List<string> monthNames = null;
	
	protected int hour = 0;
	protected int minute = 0;
	protected int second = 0;
	
	protected int month = 0;
	protected int dayOfMonth = 0;
	protected int dayOfWeek = 0;
	
	protected bool isAm = false;

	private DateTime currentTime = DateTime.Now;
	/// <summary>
	/// Last alarm state passed to setAlarmActive, so subclasses hear only changes.
	/// </summary>
	private bool alarmActive = false;
	
	public virtual void Awake()
	{
		if (dayNames == null)
		{
			dayNames = new List<string>
			{
				"Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"
			};
			
			monthNames = new List<string>
			{
				"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"
			};
		}
	}

	public virtual void updateClock() {}

	public virtual void setAlarmActive(bool active) {}

	private void checkAlarmActive()
	{
		if (!alarmActive && Alarm.alarmIsOccuring)
		{
			alarmActive = true;
			setAlarmActive(true);
		}
		else if (alarmActive && !Alarm.alarmIsOccuring)
		{
			alarmActive = false;
			setAlarmActive(false);
		}
	}

	public virtual void Update()
	{
		// The face is frozen while a tutorial message is up.
		if (TutorialMessage.active)
			return;
		
		string reqTime = UserGuideController.requiredTime;
		
		if (reqTime == null)
		{
			checkAlarmActive();
			currentTime = DateTime.Now; // get our set time
		}
		else
		{
			int h, m, s;
			
			// A field that fails to parse skips the frame and keeps the previous time.
			if (Int32.TryParse(reqTime.Substring(0, 2), out h) == false)
				return;
			
			if (Int32.TryParse(reqTime.Substring(3, 2), out m) == false)
				return;
			
			if (Int32.TryParse(reqTime.Substring(6, 2), out s) == false)
				return;		
			
			// Keeps the date of the last time read and swaps in the required hour, minute and
			// second.
			currentTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, h, m, s);
		}
		
		// 13 becomes 1, 0 becomes 12 and 12 stays 12.
		hour = (currentTime.Hour > 12) ? (currentTime.Hour - 12) : ((currentTime.Hour == 0) ? 12 : currentTime.Hour);
		minute = currentTime.Minute;
		second = currentTime.Second;

		// Reverses the weekday: Monday (1) gives 6, Saturday (6) gives 1 and Sunday (0) gives 7.
		dayOfWeek = 6 - (int) currentTime.DayOfWeek + 1;

		dayOfMonth = currentTime.Day;
		month = currentTime.Month - 1; // zero indexed

		isAm = currentTime.Hour == 0 || currentTime.Hour < 12;

		updateClock();
	}
}
