/*
 * Sound picker for the temp alarm, built from three bundled lists and a list of recorded sounds.
 * onShow rebuilds the recorded list, subscribes the four lists' selection and click handlers and
 * unlocks purchased rows. onHide ends any preview and unsubscribes the same handlers, so the two
 * must stay paired to avoid duplicate handlers. The recorded list ends with a record row and a
 * delete row, and showDeleteButtons puts a delete button on each recorded row before them.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class AlarmSoundPage : AlarmPageView {
	public MenuList 	listPrefab;
	public GameObject 	scrollContainer;
	public ScrollView 	scrollView;
	public GameObject 	checkmark;
	public PageView 	iapPage;
	
	public MenuList 	list_alarmSounds;
	public MenuList 	list_ringtones;
	public MenuList		list_alarmAndVoice;
	public MenuList 	list_recordedSounds;
	
	public int idx_recordNew = -1;
	public int idx_deleteSounds = -1;
	
	public InputResponder deleteButtonPrefab;
	private List<InputResponder> deleteButtons;
	private bool deleteButtonsVisible;
	
	public override void Awake() {
		base.Awake();
		deleteButtons = new List<InputResponder>();
		deleteButtonsVisible = false;
	}

	public void refreshList() {
		// Destroys the previous delete buttons along with the rows, so refreshList can run
		// repeatedly.
		list_recordedSounds.entries.Clear();
		
		foreach (InputResponder aBtn in deleteButtons) {
			Destroy(aBtn.gameObject);
		}
		
		deleteButtons.Clear();

		AddDynamicClips(list_recordedSounds, VoiceAuth.SoundCategory.kCustom);
		
		list_recordedSounds.recalcBounds();
		
		// Added after the recorded sounds, so idx_recordNew marks where they end.
		idx_recordNew = list_recordedSounds.add("RECORD NEW SOUND", () => {
			hideDeleteButtons();
			alarmsTab.pushPage(alarmsTab.recordPage);
		});
		
		idx_deleteSounds = list_recordedSounds.add("DELETE SOUNDS", () => {
			showDeleteButtons();
		});
		
		
		// For a "frozen:" sound, the numeric suffix is the default row, and an active row whose
		// text is "frozen:" plus that suffix overrides it. alarmSound must not be null, and a
		// non-numeric suffix makes int.Parse throw.
		if (alarmsTab.tempAlarm.alarmSound.StartsWith("frozen:")) {
			int frozen_id = int.Parse(alarmsTab.tempAlarm.alarmSound.Substring("frozen:".Length));
			
			foreach (int id in list_recordedSounds.activeIDs) {
				if (list_recordedSounds.entries[id].text == "frozen:" + alarmsTab.tempAlarm.alarmSound.Substring("frozen:".Length)) {
					frozen_id = id;
				}
			}
			
			Debug.Log("Showing frozen entry at index " + alarmsTab.tempAlarm.alarmSound.Substring("frozen:".Length));
			
			list_recordedSounds.setRight(frozen_id, "[ " + alarmsTab.tempAlarm.alarmSound + " PENDING NAME ]");
			list_recordedSounds.showListItem(frozen_id);
		}
	}
	
	public override void onShow() {
		refreshList();
		hideDeleteButtons();
		
		list_alarmSounds.onEntrySelected += entrySelected;
		list_ringtones.onEntrySelected += entrySelected;
		list_alarmAndVoice.onEntrySelected += entrySelected;
		list_recordedSounds.onEntrySelected += entrySelected;
		
		list_alarmSounds.entryClicked += listItemClicked;
		list_ringtones.entryClicked += listItemClicked;
		list_alarmAndVoice.entryClicked += listItemClicked;
		list_recordedSounds.entryClicked += listItemClicked;
		
		list_alarmSounds.clipMixers = AudioPlayer.ClipMixers.ALARM;
		list_ringtones.clipMixers = AudioPlayer.ClipMixers.ALARM;
		list_alarmAndVoice.clipMixers = AudioPlayer.ClipMixers.ALARM;
		list_recordedSounds.clipMixers = AudioPlayer.ClipMixers.ALARM;
		
		UnlockSounds(list_alarmSounds, Purchase.kUnconditionalSounds, Purchase.kFreebieSounds);
		UnlockSounds(list_ringtones, Purchase.kUnconditionalRingtones, Purchase.kFreebieRingtones);
		UnlockSounds(list_alarmAndVoice, Purchase.kUnconditionalVoices, Purchase.kFreebieVoices);
	}

	public void entrySelected(MenuList list, int entryIndex) {
		// Scrolls to the entry's row in column 1 of the scroll container.
		scrollView.target = scrollView.container.GetComponent<ScrollContainer>().getChildAtIndex(1, entryIndex);
	}
	
	public void SelectSound(int uniqueID) {
		var key = alarmsTab.tempAlarm.alarmSound;
		
		// Previews the temp alarm's current sound, except "none", or a frozen sound when uniqueID
		// equals the recorded list's selected index.
		if (!(key == "none" || (alarmsTab.tempAlarm.alarmSound.StartsWith("frozen:") && uniqueID == list_recordedSounds.selectedIndex))) {
			playPreview(key);
		}
	}
	
	private void playPreview(string sound) {
		// Without a documents path nothing is previewed.
		if(system.getDocPath() != null && system.getDocPath() != ""){
			AlarmController.PlaySoundPreview(sound);
		}
	}

	public override void onHide() {
		AlarmController.PlaySoundPreview("none");
		
		list_alarmSounds.onEntrySelected -= entrySelected;
		list_ringtones.onEntrySelected -= entrySelected;
		list_alarmAndVoice.onEntrySelected -= entrySelected;
		list_recordedSounds.onEntrySelected -= entrySelected;
		
		list_alarmSounds.entryClicked -= listItemClicked;
		list_ringtones.entryClicked -= listItemClicked;
		list_alarmAndVoice.entryClicked -= listItemClicked;
		list_recordedSounds.entryClicked -= listItemClicked;
	}

	public void showDeleteButtons() {
		deleteButtonsVisible = true;
		// Rows from 0 get a button until the last entry, or until the next row's text starts with
		// "RECORD".
		for (int i = 0; i < idx_recordNew; i++) {
			InputResponder aDeleteButton = (GameObject.Instantiate(deleteButtonPrefab.gameObject) as GameObject).GetComponent<InputResponder>();
			aDeleteButton.transform.parent = list_recordedSounds.entries[i].transform;
			aDeleteButton.transform.localScale = new Vector3(1, 1, 1);
			aDeleteButton.transform.localPosition = Vector3.zero;
			aDeleteButton.transform.localRotation = Quaternion.identity;
			
			// Copies i so that each closure deletes its own row.
			int row = i;
			aDeleteButton.onTouch = () => doDelete(row);
			deleteButtons.Add(aDeleteButton);
			if (list_recordedSounds.entries.Count - 1 == i || list_recordedSounds.entries[i + 1].text.StartsWith("RECORD")) {
				break;
			}
		}
	}
	
	public void hideDeleteButtons() {
		deleteButtonsVisible = false;
	}
	
	public void doDelete(int idx) {
		string[] labels = {"OK", "CANCEL"};
		// Choice 0 is the first label, OK.
		float choice = chartboost.showInfoDialog("Delete "+ list_recordedSounds.entries[idx].text + "?", null, labels);
		if (choice == 0) {
			// confirm - WIPE
			string key = AlarmController.recordedSoundNames()[idx];
			AlarmController.DeleteRecordedSound(key);
			hideDeleteButtons();
			refreshList();
		}
	}
	
	private void AddDynamicClips(MenuList list, string category) {
		if (category == VoiceAuth.SoundCategory.kCustom) {
			for (int i = 0; i < AlarmController.recordedSoundFilenames().Count; i++) {
				string soundName = AlarmController.recordedSoundNames()[i];
				
				int ii = i;
				
				// The select callback's ID counts the 15 bundled sounds first, so the recorded
				// sound at active position 1 gets 15 + 1 = 16.
				list.add(prettyName(soundName.ToUpper(), "recorded sound "), AudioPlayer.Style.Imported,
					() => SelectSound(AlarmController.alarmSounds.Count + 
						AlarmController.ringtones.Count + 
						AlarmController.alarmAndVoice.Count + 
						list_recordedSounds.activeIDs.IndexOf(ii)));
			}
		}
	}

	private void UnlockSounds (MenuList list, string purchaseName, string countName) {
		for (int i = 0; i < list.entries.Count; i++) {
			// An entry stays locked unless the purchase count exceeds its index, so a count of 3
			// unlocks rows 0 to 2.
			if (list.indexIsLocked(i)) {
				if (chartboost.getInt(purchaseName) > i)
					list.unlockListItem(i);
			}
		}
	}
}
