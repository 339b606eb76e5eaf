// The alarms tab's sound and record pages.
using System.Collections.Generic;
using UnityEngine;

public static class SoundPages
{
	public static AlarmSoundPage SoundPage(AlarmsTab tab, Transform pages)
	{
		// The page gets a BACK left button. Its lists live under a scroll view whose payload moves
		// as a whole.
		AlarmSoundPage page = AlarmPages.Page<AlarmSoundPage>(tab, pages, "SoundPage", "BACK", null);
		Transform t = page.transform;
		ScrollView scroll = Make.Add<ScrollView>("Scroll", t, 0, 0, 1);
		// The box collider is what InputManager.responderAt tests a touch against for this object.
		scroll.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 12, 0.2f);
		// The payload sits 2 units nearer the camera, so colliders under it lie nearer than the
		// scroll's and win in responderAt.
		scroll.payload = Make.Obj("Payload", scroll.transform, 0, 0, -2);
		scroll.container = Make.Obj("Container", scroll.payload.transform);
		scroll.container.AddComponent<ScrollContainer>();
		page.scrollView = scroll;
		page.scrollContainer = scroll.container;
		Make.Obj("AlarmsTab", scroll.transform);
		Transform lists = scroll.payload.transform;
		// The lists are stacked on the payload at y 5, -5, -15 and -18. The recorded list starts
		// with no rows.
		page.list_alarmSounds = SoundList("AlarmSounds", lists, 5, AlarmController.alarmSounds);
		page.list_ringtones = SoundList("Ringtones", lists, -5, AlarmController.ringtones);
		page.list_alarmAndVoice = SoundList("AlarmAndVoice", lists, -15, AlarmController.alarmAndVoice);
		page.list_recordedSounds = Make.List("RecordedSounds", lists, -18, new string[0], new int[0]);
		// Every list gets RowNames, so its rows are renamed each frame after they change.
		foreach (MenuList list in new[] { page.list_alarmSounds, page.list_ringtones, page.list_alarmAndVoice, page.list_recordedSounds })
			list.gameObject.AddComponent<RowNames>();
		page.checkmark = Make.Sprite("Checkmark", t, "checkmark").gameObject;
		// The delete button prefab has a 1.5 by 1 collider centred 4 units right, where its label
		// sits.
		InputResponder delete = Player.Prefab("DeleteButton").AddComponent<InputResponder>();
		BoxCollider box = delete.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(1.5f, 1, 0.2f);
		box.center = new Vector3(4, 0, -0.5f);
		Make.Text("Label", delete.transform, "DELETE", 4, 0, -0.5f);
		page.deleteButtonPrefab = delete;
		return page;
	}

	// A list of built-in sounds by their display names, each with the key of its sound.
	static MenuList SoundList(string name, Transform parent, float y, Dictionary<int, string> sounds)
	{
		// Ordinal order sorts the rows by their display names. If two sounds share one display
		// name, the later key wins that row. For example, a sound whose value matches the display
		// "BIRDS" gives the row "BIRDS" with that sound's key as its ID.
		SortedDictionary<string, int> rows = new SortedDictionary<string, int>(System.StringComparer.Ordinal);
		foreach (KeyValuePair<int, string> sound in sounds)
			foreach (KeyValuePair<string, string> display in AlarmController.defaultAlarmNames)
				if (display.Value == sound.Value) rows[display.Key] = sound.Key;
		// Keys and Values of one sorted dictionary come out in the same order, so each row's ID
		// lines up with its name.
		MenuList list = Make.List(name, parent, y, new List<string>(rows.Keys).ToArray(), new List<int>(rows.Values).ToArray());
		// The background hangs below the list's top, as a top-anchored sprite, not over the header.
		list.middle.transform.localPosition = new Vector3(0, -0.65f * rows.Count);
		return list;
	}

	// Names a list's rows as they read, so that `tap` reaches a row: AlarmSounds/BIRDS.
	public class RowNames : MonoBehaviour
	{
		/// <summary>
		/// Runs each frame after Update. A row uses its own text when set, else the list's string
		/// at its index, in upper case.
		/// </summary>
		void LateUpdate()
		{
			MenuList list = GetComponent<MenuList>();
			foreach (ListEntry e in list.entries)
				e.name = (e.text ?? list.entryStrings[e.index]).ToUpper();
		}
	}

	public static RecordView RecordPage(AlarmsTab tab, Transform pages)
	{
		RecordView page = AlarmPages.Page<RecordView>(tab, pages, "RecordPage", "BACK", null);
		page.filename = "Custom.wav"; // the file onClipSaved saves: SaveClip(clip, "Custom", ...)
		Transform t = page.transform;
		// The Record button sits inside a "Controls" child, while Play hangs straight off the
		// page.
		page.btnRecord = Make.Button("Record", Make.Obj("Controls", t).transform, "RECORD", -2, 0);
		page.btnPlay = Make.Button("Play", t, "PLAY", 2, 0);
		// The bar's left and right end sprites sit at x -5 and 5 around its middle.
		ProgressBar bar = Make.Add<ProgressBar>("ProgressBar", t, 0, -2);
		bar.middle = Make.Obj("Middle", bar.transform);
		bar.middleSprite = Make.Sprite("MiddleSprite", bar.middle.transform, "progress").gameObject;
		bar.left = Make.Sprite("Left", bar.transform, "progress_left", -5).gameObject;
		bar.right = Make.Sprite("Right", bar.transform, "progress_right", 5).gameObject;
		page.progressBar = bar;
		page.textField = AlarmPages.TextField(t);
		// The 8 by 1 button at y 3 has no label.
		page.textFieldButton = Make.Button("TextFieldButton", t, null, 0, 3, 8, 1);
		page.recordIcon = Make.Sprite("RecordIcon", t, "record_icon", 0, 1);
		return page;
	}
}
