/*
 * Picks the clock face. Start loads the saved style, defaulting to
 * ClockLoader.DEFAULT_CLOCK_STYLE, and applies it; a list click stores the clicked id, saves it to
 * PlayerPrefs and applies it. Applying loads that clock and puts the checkmark 1.2 units right of
 * the matching entry, or hides it for an out-of-range style.
 */
using UnityEngine;

public class SettingsPage : MonoBehaviour 
{
	public MenuList clockList;
	public GameObject checkmark;
	public int clockStyle;

	void Start()
	{
		clockList.entryClicked += ClockListEntryClicked;

		loadClockStyle();
		setClockStyle();
	}

	void ClockListEntryClicked(int i)
	{
		// The entry's id from the list is used directly as the prefab index.
		clockStyle = i;

		saveClockStyle();
		setClockStyle();
	}

	void loadClockStyle()
	{
		clockStyle = PlayerPrefs.GetInt("ClockStyle", ClockLoader.DEFAULT_CLOCK_STYLE);
	}

	void saveClockStyle()
	{
		PlayerPrefs.SetInt("ClockStyle", clockStyle);
		PlayerPrefs.Save();
	}

	void setClockStyle()
	{
		ClockLoader.load(clockStyle);

		if (clockStyle >= 0 && clockStyle < clockList.entries.Count)
		{
			checkmark.transform.position = clockList.entries[clockStyle].transform.position + Vector3.right * 1.2f;
			checkmark.SetActive(true);
		}
		else
		{
			checkmark.SetActive(false);
		}
	}
}
