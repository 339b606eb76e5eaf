/*
 * Three spinners for hour 1-12, minute 00-59 and AM/PM. Each spinner's pick is stored by position
 * and picked is raised with all three strings; updateTime sets the updating flag so its own snaps
 * raise nothing, while snapToTimeForAlarm raises picked for each spinner it snaps.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TimePicker : MonoBehaviour 
{
	public List<TimePickerSpinner> spinners;

	private List<string> selectedStrings;
	private bool updating = false;

	public event Action<string, string, string> picked;

	void Awake()
	{
		selectedStrings = new List<string> { "", "", "" };

		spinners[0].picked += hourPicked;
		spinners[1].picked += minutePicked;
		spinners[2].picked += meridianPicked;

		List<string> hours = new List<string>();
		for (int i = 1; i <= 12; i++)
			hours.Add(i.ToString());

		List<string> minutes = new List<string>();
		for (int i = 0; i < 60; i++)
			minutes.Add(i.ToString("00"));

		// setRows snaps to row 0 and raises the spinner's picked, so the stored strings start as
		// 1, 00 and AM.
		spinners[0].setRows(hours);
		spinners[1].setRows(minutes);
		spinners[2].setRows(new List<string> { "AM", "PM" });
	}

	void spinnerPicked(int id, string s)
	{
		selectedStrings[id] = s;

		if (picked != null && !updating)
			picked(selectedStrings[0], selectedStrings[1], selectedStrings[2]);
	}

	public void snapToTimeForAlarm(Alarm a)
	{
		// From 0-23 to a row: 0 and 12 give row 11 (12), 13 gives row 0 (1).
		int h = a.alarmHour % 12;

		if (h == 0)
			h = 12;

		spinners[0].snap(h - 1);
		spinners[1].snap(a.alarmMinute);
		spinners[2].snap(a.alarmHour < 12 ? 0 : 1);
	}

	/// <summary>
	/// Snaps the spinners to the hour (0-23 or 1-12), minute and meridian without raising picked.
	/// </summary>
	public void updateTime(string h, string m, bool pm)
	{
		// int.Parse throws on non-numeric text; "15" gives 3 and row 2.
		int hour = int.Parse(h) % 12;

		updating = true;
		spinners[0].snap((hour == 0 ? 12 : hour) - 1);
		spinners[1].snap(int.Parse(m));
		spinners[2].snap(pm ? 1 : 0);
		updating = false;
	}

	void hourPicked(string s)
	{
		spinnerPicked(0, s);
	}

	void minutePicked(string s)
	{
		spinnerPicked(1, s);
	}

	void meridianPicked(string s)
	{
		spinnerPicked(2, s);
	}
}
