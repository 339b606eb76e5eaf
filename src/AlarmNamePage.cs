/*
 * Edits the temp alarm's name in a text field that accepts input only while the page shows; a null
 * or empty result leaves the name unchanged.
 */
using UnityEngine;

public class AlarmNamePage : AlarmPageView {
	public TextField textField;
	
	public override void Awake() {
		base.Awake();
		textField.finished += textFieldFinished;
	}
	
	public override void onShow() {
		btnRight.disabled = false;
		textField.allowEdit();
		
		textField.text = alarmsTab.tempAlarm.alarmName;
	}

	public override void onHide() {
		btnRight.disabled = true;
		textField.disallowEdit();
	}
	
	public void textFieldFinished(string val) {
		if (val != null && val != "") {
			alarmsTab.tempAlarm.alarmName = val;
		}
	}
}
