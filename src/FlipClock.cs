/*
 * A clock face built from FlipDisplay cards. updateClock compares each field with the value seen
 * on the last call, flips the cards whose value changed, then sets every text and the AM/PM lights
 * and stores the new values. Update also starts or stops a coroutine that blinks the colon every
 * half second, following colonBlinks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlipClock : Clock
{
	public FlipDisplay hourDisplay;
	public FlipDisplay minuteDisplay;
	public FlipDisplay dayOfWeekDisplay;
	
	public FlipDisplay dayOfMonthDisplay;
	public FlipDisplay monthDisplay;
	
	public tk2dSprite alarmIndicator;

	public tk2dSprite amIndicator;
	public tk2dSprite pmIndicator;
	
	/// <summary>
	/// -1 means no value seen yet, so the first update flips nothing here and only sets the texts.
	/// </summary>
	private int lastMin = -1;
	private int lastHour = -1;
	private int lastDayOfWeek = -1;

	private int lastDayOfMonth = -1;
	private int lastMonth = -1;

	public tk2dSprite colon;
	public bool colonBlinks = false;
	private Coroutine colonBlinkRoutine = null;

	public override void Awake()
	{
		base.Awake();
	}
	
	public override void Update()
	{
		base.Update();

		if (colonBlinks)
		{
			if (colonBlinkRoutine == null)
				colonBlinkRoutine = StartCoroutine(blinkColon());
		}
		else
		{
			if (colonBlinkRoutine != null)
			{
				StopCoroutine(colonBlinkRoutine);
				colonBlinkRoutine = null;
			}
		}
	}

	public override void updateClock()
	{
		// The step from week index 6 to 0 also counts as a new day.
		bool dayWrapped = lastDayOfWeek == 6 && dayOfWeek == 0;
		
		if (dayWrapped || (lastDayOfMonth != -1 && lastDayOfMonth != dayOfMonth))
		{
			dayOfMonthDisplay.flip();
		}
		
		bool monthWrapped = lastMonth == 11 && month == 0;
		
		if (monthWrapped || (lastMonth != -1 && lastMonth != month))
		{
			monthDisplay.flip();
		}

		if (lastDayOfWeek != -1 && lastDayOfWeek != dayOfWeek)
			dayOfWeekDisplay.flip();
		
		if (lastHour != -1 && lastHour != hour)
			hourDisplay.flip();
		
		if (lastMin != -1 && lastMin != minute)
			minuteDisplay.flip();
		
		hourDisplay.setText(hour.ToString());
		minuteDisplay.setText(minute.ToString("00"));
		// Undoes Clock's reversal: 7 - dayOfWeek gives back the DayOfWeek number, so Monday shows
		// 1.
		dayOfWeekDisplay.setText((7 - dayOfWeek).ToString());
		dayOfMonthDisplay.setText(dayOfMonth.ToString());
		monthDisplay.setText((month + 1).ToString());
		amIndicator.renderer.enabled = isAm;
		pmIndicator.renderer.enabled = !isAm;

		lastMin = minute;
		lastHour = hour;
		lastDayOfWeek = dayOfWeek;
		
		lastDayOfMonth = dayOfMonth;
		lastMonth = month;
	}

	public override void setAlarmActive(bool active)
	{
		alarmIndicator.renderer.enabled = active;
	}

	private IEnumerator blinkColon()
	{
		// Measures half seconds of level time, checking every frame instead of waiting a fixed
		// time.
		float time = Time.timeSinceLevelLoad;

		while (true)
		{
			if (Time.timeSinceLevelLoad - time > 0.5f)
			{
				time = Time.timeSinceLevelLoad;
				colon.renderer.enabled = !colon.renderer.enabled;
			}

			yield return null;
		}
	}
}
