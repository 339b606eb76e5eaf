/*
 * Runs the alarms tab as a stack of pages: pushPage slides the current page away and shows a new
 * one, and popPage returns to the page below. transitionActive is set during each transition and
 * cleared after a delay, and any push or pop requested meanwhile is dropped. Editing goes through
 * tempAlarm, a copy of targetAlarm made by editAlarm. commitTempAlarm copies it back, gives a new
 * alarm an ID, saves, reschedules and pops back to the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlarmsTab : MonoBehaviour {
	public List<PageView> pageStack;
	public AlarmPageView alarmsPage, editPage, namePage, soundPage, recordPage,minigamesPage;
	
	public tk2dTextMesh lblTitle;
	
	public Alarm targetAlarm;
	public Alarm tempAlarm;
	
	public static bool transitionActive = false;
	
	public static AlarmsTab inst;
	
	/// <summary>
	/// Set when a purchase starts, so the store pages know to refresh.
	/// </summary>
	public static bool iapPurchasesDirty = false;
	
	void Awake() {
		inst = this;
	}
	
	void Start() {
		// minigamesPage is not set to ButtonHidden here.
		alarmsPage.gameObject.SetRecursively("ButtonHidden");
		editPage.gameObject.SetRecursively("ButtonHidden");
		namePage.gameObject.SetRecursively("ButtonHidden");
		soundPage.gameObject.SetRecursively("ButtonHidden");
		recordPage.gameObject.SetRecursively("ButtonHidden");
		
		// The first page is shown without animation, with from and to both 0.
		if (pageStack.Count == 0) {
			pageStack.Add(alarmsPage);
			transition(alarmsPage, 0, 0, false);
		}
	}
	
	private void transition(PageView p, int from, int to, bool animated) {
		// Negative indexes are only logged, and the transition still runs.
		if (to < 0) {
			Debug.LogError("to less than zero, what would you like me to do??");
		}
		
		if (from < 0) {
			Debug.LogError("from less than zero, what would you like me to do??");
		}
		
		transitionActive = true;
		
		p.gameObject.SetRecursively("Visible");

		if (animated) {
			// Animated pages start at half scale at z 17 and the target page's height, then grow
			// and slide to z -23 over 0.25 s.
			Vector3 newPosition = Camera.main.transform.position.setZ(-23);
			
			p.transform.localScale = Vector3.one * 0.5f;
			p.transform.position = newPosition.setZ(17);
			
			p.transform.position = p.transform.position.setY(pageStack[to].transform.position.y);

			iTween.ScaleTo(p.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.25f));

			iTween.MoveTo(p.gameObject, iTween.Hash(
				"position", newPosition,
				"islocal", false,
				"time", 0.25f,
				"name", "slide"
			));
			
		}
		
		p.gameObject.SetActive(true);
		((PageView)p.GetComponent(typeof(PageView))).onShow();
		
		// The flag stays set for 0.5 s, longer than the 0.25 s animation.
		CoroutineHelper.delay(0.5f, delegate() {
			transitionActive = false;
		});
	}
	
	public void pushPage(PageView newPage) {
		pushPage(newPage, true);
	}
	
	public void pushPage(PageView newPage, bool animated) {
		if (transitionActive) return;
		
		// With an empty stack, from is -1, which transition only logs.
		if (pageStack.Count > 0) {
			// make the old page slide off screen
			pageStack[pageStack.Count - 1].transform.position = Camera.main.transform.position.setZ(-23);
			iTween.MoveTo(pageStack[pageStack.Count - 1].gameObject, iTween.Hash(
				"position", Camera.main.transform.position.setZ(20),
				"islocal", false,
				"time", 0.25f,
				"target", pageStack[pageStack.Count - 1],
				"name", "slide",
				"oncomplete", "pageExited",
				"oncompleteparams", 0
			));
			
			
			pageStack[pageStack.Count - 1].onHide();
			
			// Stays inactive until transition reactivates it and calls onShow.
			newPage.gameObject.SetActive(false);
		}
		
		pageStack.Add(newPage);
	
		lblTitle.transform.localPosition = new Vector3(lblTitle.transform.localPosition.x, lblTitle.transform.localPosition.y, -3.5f);
		
		transition(newPage, pageStack.Count - 2, pageStack.Count - 1, animated);
	}

	public void popPage() {
		popPage(true);
	}

	public void popPage(bool animated) {
		if (transitionActive) return;
		
		// With one page left, popping does nothing.
		if (pageStack.Count > 1) {
			//current page view takes position and scales out to the left
			pageStack[pageStack.Count - 1].transform.localScale = Vector3.one * 0.5f;
			pageStack[pageStack.Count - 1].transform.position = Camera.main.transform.position.setZ(-23);
			
			// Passes the popped page's index to the pageExited completion handler.
			iTween.MoveTo(pageStack[pageStack.Count - 1].gameObject, iTween.Hash(
				"position", Camera.main.transform.position.setZ(20),
				"islocal", false,
				"time", 0.25f,
				"target", pageStack[pageStack.Count - 1],
				"name", "slide",
				"oncomplete", "pageExited",
				"oncompleteparams", pageStack.Count - 1
			));
			
			((PageView)pageStack[pageStack.Count - 1].GetComponent(typeof(PageView))).onHide();
			
			// next page view takes position and scales in
			pageStack[pageStack.Count - 2].transform.localScale = Vector3.one;
			pageStack[pageStack.Count - 2].transform.position = Camera.main.transform.position;
			((PageView)pageStack[pageStack.Count - 2].GetComponent(typeof(PageView))).onShow();
			// A pop blocks further navigation for 0.25 s.
			transitionActive = true;
			
			CoroutineHelper.delay(0.25f, delegate() {
				transitionActive = false;
			});
		}
    }
	
	public void editAlarm(Alarm alarm) {
		editPage.transform.position = Camera.main.transform.position.setZ(20);

		// Edits go to a copy, so leaving the edit page without committing leaves the alarm
		// unchanged.
		tempAlarm = new Alarm();
		tempAlarm.CopyFrom(alarm);
		
		// For a new alarm, this is an instance not yet in alarmsList.
		targetAlarm = alarm;
		
		pushPage(editPage);
	}
	
	public void commitTempAlarm() {
		// A disabled temp alarm is not copied back or saved; committing it only stops an alarm
		// that is sounding.
		if (tempAlarm.alarmEnabled) {
		
		targetAlarm.CopyFrom(tempAlarm);
		if (!Alarm.alarmsList.Contains(targetAlarm)) {
			targetAlarm.alarmID = Alarm.FreeAlarmID();
			// Inserts before the first alarm with a larger ID, so with IDs 0, 1, 3 and free ID 2
			// the new alarm goes at index 2. When no ID is free the alarm is not added, but
			// SaveAlarms still runs.
			if (targetAlarm.alarmID != -1) Alarm.alarmsList.Insert(Alarm.alarmsList.FindAll(a => a.alarmID < targetAlarm.alarmID).Count, targetAlarm);
		}
		// SaveAlarms cancels every pending notification, so all enabled alarms are rescheduled
		// right after without cancelling again.
		Alarm.SaveAlarms();
		AlarmController.ScheduleAllAlarms(false);
		PrefsX.numSetAlarm += 1;
		int lAlarmCount = 0;
		
		foreach(Alarm at in Alarm.alarmsList){
			if (at.alarmEnabled){
				// Counts enabled alarms that have a sound.
				if (at.alarmSound != "" && at.alarmSound != "none"){
					lAlarmCount += 1;
				}
			}
		}
		
		bool lShowSoundAlert = lAlarmCount == 2;
		
		bool lShowVoiceTip = false;
		// Example: with one sounding alarm and numSetAlarm 18, 18 % 9 is 0, so the tip is logged.
		// With five or more sounding alarms, no tip is shown.
		switch (lAlarmCount) {
			case 1:
				lShowVoiceTip = PrefsX.numSetAlarm % 9 == 0;
				break;
			case 2:
				lShowVoiceTip = PrefsX.numSetAlarm % 13 == 0 && PrefsX.numSetAlarm - PrefsX.numSet2Alarm < 3;
				break;
			case 3:
				lShowVoiceTip = PrefsX.numSetAlarm % 15 == 0;
				break;
			case 4:
				lShowVoiceTip = PrefsX.numSetAlarm % 25 == 0;
				break;
			default:
				break;
		}
		
		
		if (lShowVoiceTip) {
			string lMessage = "Since you've set more than one alarm sound, your Voices alarm sounds will not play.";
			
			Dispatcher.LogToConsole(lMessage);
			
		} else if (lShowSoundAlert) {
			
			string[] choices;
			if (PrefsX.voiceAdvice.BumpedCounterIsDivisibleBy(2)) {
				choices = new string[] {"CHANGE SOUND","GOT IT" };
			} else {
				choices = new string[] {"CHANGE SOUND", "OK"};
			}
				
			int choice = (int)(chartboost.showInfoDialog("TWO ALARM SOUNDS SELECTED", "Only your first alarm will play its sound when it goes off. All your alarms will trigger any minigames and days that occur.", choices));

			// Choice 0, CHANGE SOUND, calls popPage once more before the usual pop.
			if (choice == 0) {
				popPage();
			}
		}
		
		popPage();
		(alarmsPage as AlarmsListPage).refreshAlarmViews(false);
		
		// One-time alarms are compared on the 24-hour clock. An alarm at 14:30 with now 15:00
		// sets need2tapt to 1.
		if(tempAlarm.repeatMask == 0){
			var hoursLhs = tempAlarm.alarmHour;
			var hoursRhs = System.DateTime.Now.Hour;
			
			if (hoursLhs < hoursRhs || (hoursLhs == hoursRhs && tempAlarm.alarmMinute < System.DateTime.Now.Minute)) {
				PrefsX.need2tapt = 1;
				popPage();
			} else {
				PrefsX.need2tapt = 0;
			}
		}
		}else{
			Alarm.alarmIsOccuring = false;
			AlarmController.TurnOffAlarm();
		}
    }
}
