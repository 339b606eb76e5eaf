/*
 * Edit screen for alarmsTab.tempAlarm, the copy made by AlarmsTab.editAlarm. Start wires the list,
 * repeat, snooze, time and minigame controls, and each control writes straight into tempAlarm.
 * onShow redraws every label from it. Nothing reaches the stored alarm until the right button
 * calls commitTempAlarm.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlarmEditPage : AlarmPageView {
	public MenuList optionsList;
	public Toggle tglSnooze;
	
	public List<InputResponder> repeatButtons;
	public InputResponder btnMiniGames;
	
	public static string titleString;
	public TimePicker timePicker;
	
	public tk2dTextMesh lblAlarmName;
	public tk2dTextMesh lblSound;
	public tk2dTextMesh lblMinigame;
	
	public void Start() {
		optionsList.entryClicked += listEntryClicked;
		foreach (var lRepeatButton in repeatButtons) {
			lRepeatButton.clickedWithReference += repeatButtonClicked;
		}
		tglSnooze.changed += snoozeToggled;
		timePicker.picked += changeAlarmTime;
		btnMiniGames.onTouch = showMinigames;
	}
	
	public override void btnRightClicked() {
		alarmsTab.commitTempAlarm();
	}
	
	public override void onShow() {
		base.onShow();
		becomeVisible();
		// Clears the sounding-alarm index while an alarm is being edited.
		Alarm.testAlarmIndex = -1;
		
		// update back button state
		btnLeft.disabled = alarmsTab.tempAlarm.alarmID > -1;
		
		// The PM flag is true for hours 12 to 23.
		timePicker.updateTime(alarmsTab.tempAlarm.alarmHour.ToString(), alarmsTab.tempAlarm.alarmMinute.ToString(), alarmsTab.tempAlarm.alarmHour >= 12);
		
		// titleString overrides the title once and is cleared after use.
		if (titleString == null) {
			this.title(alarmsTab.tempAlarm.alarmID != -1 ? "Edit Alarm" : "Add Alarm");
		} else {
			lblTitle.text = titleString.ToUpper();
			titleString = null;
		}
		
		updateRepeatButtons();
		tglSnooze.setIsOn(alarmsTab.tempAlarm.snoozeAllowed);
		
		string alarmName = alarmsTab.tempAlarm.alarmName;
		if (alarmName == "") {
			alarmName = "[TAP TO SET]";
		}
		lblAlarmName.text = alarmName.ToUpper();
				
		string sound = alarmsTab.tempAlarm.alarmSound;
		// Bundled sound keys are shown by their display name from defaultAlarmNames, and "_frozen"
		// shows as no sound.
		if (AlarmController.alarmSounds.ContainsValue(sound) || AlarmController.ringtones.ContainsValue(sound) || AlarmController.alarmAndVoice.ContainsValue(sound)) {
			foreach (KeyValuePair<string, string> aName in AlarmController.defaultAlarmNames) {
				if (aName.Value == alarmsTab.tempAlarm.alarmSound) {
					sound = aName.Key;
				}
			}
		} else if (sound == "_frozen") {
			sound = null;
		}
		
		if (sound == null || sound == "") {
			lblSound.text = "{d ";
		} else if (AlarmController.dynamicAlarmNames.ContainsKey(sound)) {
			lblSound.text = AlarmController.dynamicAlarmNames[sound];
		} else {
			lblSound.text = sound.ToUpper();
		}
		
		string minigame = "NONE";
		if (alarmsTab.tempAlarm.minigameID != -1){
			minigame = "rr"+alarmsTab.tempAlarm.minigameID;
		}
		
		lblMinigame.text = minigame.ToUpper() + "  {<";
	}
	
	public void listEntryClicked(int index) {
		switch (index) {
			case 0: // sound
				alarmsTab.pushPage(alarmsTab.soundPage);
				break;
			
			case 1: // name
				alarmsTab.pushPage(alarmsTab.namePage);
				break;
		}
	}
	
	public void updateRepeatButtons() {
		for (int i = 0; i < repeatButtons.Count; i++) {
			// A mask of 0 is a one-time alarm and lights every day button; otherwise button i
			// follows bit i.
			setRepeatButtonState(repeatButtons[i], alarmsTab.tempAlarm.repeatMask == 0 || (alarmsTab.tempAlarm.repeatMask & (1 << i)) != 0);
		}
	}
	
	private void setRepeatButtonState(InputResponder btn, bool on) {
		btn.buttonClickedOverlay.enabled = on;
	}
	
	public void repeatButtonClicked(InputResponder btn) {
		var repeatButtonIndex = repeatButtons.IndexOf(btn);
		
		// Because bit 128 stays set, the alarm counts as repeating in ScheduleAlarm even when
		// every day is turned off. In that case updateRepeatButtons lights no button.
		if (repeatButtonIndex != -1) {
			// Turns the tapped day on or off and sets 128. From 0, tapping index 2 gives 132.
			alarmsTab.tempAlarm.repeatMask = (alarmsTab.tempAlarm.repeatMask ^ (1 << repeatButtonIndex)) | 128;
			updateRepeatButtons();
		}
	}
	
	private void snoozeToggled(bool on) {
		alarmsTab.tempAlarm.snoozeAllowed = on;
	}
	
	/// <summary>
	/// Converts to 24-hour time: "3" PM gives 15, "12" AM gives 0 and "12" PM gives 12.
	/// </summary>
	private void changeAlarmTime(string h, string m, string mer) {
		int lHour = int.Parse(h) % 12, lMin = int.Parse(m);
		if (mer == "PM" || mer == "pm") {
			lHour += 12;
		}
		
		alarmsTab.tempAlarm.alarmHour = lHour;
		alarmsTab.tempAlarm.alarmMinute = lMin;
		// Echoes the picker's own strings back to it, not the converted hour.
		timePicker.updateTime(h, m, mer == "PM" || mer == "pm");
	}
	
	public void becomeVisible() {
		this.gameObject.SetRecursively("Visible");
	}
	
	private void showMinigames() {
		// The page hides itself before pushing, and onShow makes it visible again through
		// becomeVisible.
		this.gameObject.SetRecursively("Hidden");
		alarmsTab.pushPage(alarmsTab.minigamesPage);
	}
}
