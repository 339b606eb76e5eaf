/*
 * A row in the alarms list that shows one Alarm and edits it in place. Start wires the buttons and
 * the enable toggle, then refresh paints the time, name and repeat-day labels from the alarm.
 * setEditing and showRemove share removeVisible: the row slides left to uncover the remove and
 * back buttons, which respond only while editing is on. Toggling saves and reschedules all alarms;
 * removing drops the alarm from the manager and from the page before the row destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlarmView : MonoBehaviour
{
	public Alarm alarm;
	public AlarmsListPage alarmsPage;
	public tk2dTextMesh txtTime;
	public tk2dTextMesh txtMeridian;
	public tk2dTextMesh txtName;
	public List<tk2dTextMesh> txtRepeat;
	public Toggle toggle;
	public InputResponder gameButton;
	public tk2dSprite gameOnSprite;
	public tk2dSprite gameOffSprite;
	public InputResponder btnShowRemove;
	public InputResponder btnRemove;
	public InputResponder btnEdit;
	public InputResponder btnBack;
	
	/// <summary>
	/// Whether the row is slid left to uncover the remove button; remove and back accept touches
	/// only when this and editing are both true.
	/// </summary>
	private bool removeVisible = false;
	
	/// <summary>
	/// Set on a row that a refresh replaced; it is destroyed at the end of the frame, once any shrink
	/// tween has ended.
	/// </summary>
	public bool deleteAndRemove = false;
	public int alarmViewIndex;
	
	void Start() 
	{
		btnShowRemove.onTouch = showRemove;
		btnRemove.onTouch = removeAlarm;
		btnEdit.onTouch = editAlarm;
		btnBack.onTouch = () => showRemove(false);
		toggle.setIsOn(alarm.alarmEnabled);
		toggle.changed += toggled;
		
		refresh();
	}
	
	public void refresh()
	{
		// Stays true only when no repeat bit is set, which lights the on game sprite.
		bool hoursOnly = true;
		
		for (int i = 0; i < txtRepeat.Count; i++)
		{
			// Bit i of repeatMask marks day label i; e.g. mask 5 (bits 0 and 2) lights labels 0
			// and 2 and dims the rest to 0.3 alpha.
			bool repeats = (alarm.repeatMask & (1 << i)) != 0;
			if (repeats)
				hoursOnly = false;
			txtRepeat[i].color = new Color(1.0f, 1.0f, 1.0f, repeats ? 1.0f : 0.3f);
		}
		
		// Converts 0-23 to a 12-hour face: 0 and 12 become 12 and 13 becomes 1, so 13:05 reads
		// 1:05 PM.
		int hour12 = alarm.alarmHour % 12;
		txtTime.text = (hour12 == 0 ? 12 : hour12) + ":" + alarm.alarmMinute.ToString("00");
		txtMeridian.text = alarm.alarmHour < 12 ? "AM" : "PM";
		txtName.text = alarm.alarmName.ToUpper();
		
		setGameSprites(hoursOnly);
	}
	
	void LateUpdate()
	{
		// A replaced row goes once its shrink tween, if any, has ended.
		if (deleteAndRemove && GetComponent<iTween>() == null)
			Destroy(gameObject);
	}

	public void setEditing(bool editing)
	{
		btnEdit.enabled = editing;
		btnRemove.enabled = editing && removeVisible;
		btnBack.enabled = editing && removeVisible;
		
		if (!editing)
		{
			showRemove(false);
		}
	}

	public void setToggleVisible(bool v)
	{
		toggle.gameObject.SetActive(v);
	}

	public void showRemove()
	{
		showRemove(true);
	}
	
	public void showRemove(bool rv)
	{
		removeVisible = rv;
		// btnEdit.enabled serves as the editing flag that setEditing stored.
		btnRemove.enabled = btnEdit.enabled && removeVisible;
		btnBack.enabled = btnEdit.enabled && removeVisible;
		// Local x of -1.66 uncovers the remove button; 0 is the resting place.
		iTweener.MoveToLocalIfNot(gameObject, new Vector3(removeVisible ? -1.66f : 0.0f, 0.0f, 0.0f), 0.32f, iTween.EaseType.easeOutQuad);
	}
	
	public void removeAlarm()
	{
		// The alarm leaves the manager first, then the page's list, before the row itself goes.
		AlarmManager.removeAlarm(alarm);
		
		alarmsPage.removeAlarm(alarm);
		
		Destroy(gameObject);
	}

	private void toggled(bool on)
	{
		alarm.alarmEnabled = on;
		// Saves and reschedules every alarm so the enabled flag takes effect at once.
		Alarm.SaveAlarms();
		AlarmController.ScheduleAllAlarms(false);
	}

	public void editAlarm()
	{
		alarmsPage.editAlarm(alarm);
	}
	
	private void setGameSprites(bool on)
	{
		// With no repeat days the on sprite is full and the off sprite half faded; with any repeat
		// day the on sprite drops to 0.3 and the off sprite is full.
		gameOnSprite.color = on ? new Color(1.0f, 1.0f, 1.0f, 1.0f) : new Color(1.0f, 1.0f, 1.0f, 0.3f);
		gameOffSprite.color = !on ? new Color(1.0f, 1.0f, 1.0f, 1.0f) : new Color(1.0f, 1.0f, 1.0f, 0.5f);
	}
}
