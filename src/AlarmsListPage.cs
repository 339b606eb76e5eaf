/*
 * Lists every alarm as an AlarmView, one per row in column 1 of the scroll container, in
 * alarmsList order. Refreshing marks the existing views deleteAndRemove and builds new ones, and
 * marked views are destroyed when the page hides. The right button starts a new alarm, and the
 * left toggles the remove buttons.
 */
using UnityEngine;

public partial class AlarmsListPage : AlarmPageView {
	public bool offeringEdit;
	
	public AlarmView alarmViewPrefab;
	
	public ScrollView scrollView;
	
	public GameObject tabBar;
	
	public tk2dTextMesh noAlarmsLabel;
	
	public override void Awake() {
		base.Awake();
	}
	
	public override void onShow() {
		Alarm.testAlarmIndex = -1;
		refreshAlarmViews(false);
	}
	
	public override void onHide() {
		foreach (AlarmView alarmView in GetComponentsInChildren<AlarmView>()) {
			if (alarmView.deleteAndRemove) {
				Destroy(alarmView.gameObject);
			}
		}
	}
	
	public void refreshAlarmViews(bool animated) {
		AlarmView[] oldChildren = GetComponentsInChildren<AlarmView>();
		foreach (AlarmView oldChild in oldChildren) {
			// Old views stay in the scene until onHide, so old and new views can exist together.
			oldChild.deleteAndRemove = true;
			
			// The animated path shrinks each old view's text and builds the new views in the
			// refreshAlarmView coroutine.
			if (animated) {
				TextMesh tm = oldChild.GetComponentInChildren<TextMesh>();
				iTween.MoveTo(oldChild.gameObject, iTween.Hash("position", new Vector3(tm.transform.localPosition.x, tm.transform.localPosition.y, -3.5f), "isLocal", true, "time", 0.45f, "name", "shrink"));
				iTween.ScaleTo(tm.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.45f, "name", "shrink", "easetype", iTween.EaseType.easeInOutCirc));
			}
		}
		
		if (Alarm.alarmsList.Count == 0){
			noAlarmsLabel.gameObject.SetActive(true);
		} else {
			noAlarmsLabel.gameObject.SetActive(false);
		}
		
		if (animated){
			StartCoroutine(refreshAlarmView());
		} else {
			int alarmCounter = 0;
			foreach (Alarm alarm in Alarm.alarmsList) {
				AlarmView alarmView = ((GameObject)GameObject.Instantiate(alarmViewPrefab.gameObject)).GetComponent<AlarmView>();
				alarmView.transform.parent = scrollView.container.GetComponent<ScrollContainer>().getChildAtIndex(1, alarmCounter);
				alarmView.transform.localPosition = alarmViewPrefab.transform.localPosition;
				alarmView.alarm = alarm;
				alarmView.alarmViewIndex = alarmCounter;
				alarmCounter +=1;
			}
			scrollView.setContents();

			// Scrolls to the first alarm, or clears the target when the list is empty.
			if (Alarm.alarmsList.Count > 0) scrollView.target = scrollView.container.GetComponent<ScrollContainer>().getChildAtIndex(1, 0);
			else scrollView.target = null;
		}
	}

	public override void btnLeftClicked() {
		toggleOfferEdit(true);
	}
	
	public override void btnRightClicked() {
		// Defaults to one hour from now, wrapping past midnight, so at 23:40 the new alarm is set
		// for 0:40.
		alarmsTab.editAlarm(
			new Alarm() { 
				alarmHour = (System.DateTime.Now.Hour + 1) % 24, 
				alarmMinute = System.DateTime.Now.Minute 
			}
		);
	}
	
	public void toggleOfferEdit(bool animated) {
		offeringEdit = !offeringEdit;
		foreach (var child in scrollView.container.GetComponent<ScrollContainer>().Get(1)) {
			var alarmView = child.GetComponent<AlarmView>();
			
			// Views whose remove button is demoOff keep their state.
			if (alarmView == null || alarmView.btnShowRemove.demoOff) {
				continue;
			}
			
			alarmView.btnShowRemove.toggleButtonOnWithoutNotification(!animated);
			
			alarmView.btnShowRemove.disabled = !offeringEdit;
		}
	}
}
