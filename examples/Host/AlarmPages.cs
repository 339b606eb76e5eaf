// The alarms tab's pages: list, edit, name, sound, record and minigames.
using System.Collections.Generic;
using UnityEngine;

public static class AlarmPages
{
	/// <summary>
	/// Builds the frame that every alarms sub-page shares. It adds a T component on a new object
	/// under pages, links that component back to the tab, and places a left and a right button at y
	/// 6.5, x -4 and 4.
	/// </summary>
	public static T Page<T>(AlarmsTab tab, Transform pages, string name, string left, string right) where T : AlarmPageView
	{
		T page = Make.Add<T>(name, pages);
		page.alarmsTab = tab;
		// A null label still makes a button. Make.Button adds no label text for null, so the
		// object is named "Left" or "Right" and is only a hit area. For example, NamePage passes
		// null on the right.
		page.btnLeft = Make.Button(left == null ? "Left" : left, page.transform, left, -4, 6.5f);
		page.btnRight = Make.Button(right == null ? "Right" : right, page.transform, right, 4, 6.5f);
		return page;
	}

	/// <summary>
	/// The list page holds a "NO ALARMS" label, a tab bar placeholder, a scroll view with a 10 by
	/// 12 collider, and the row prefab that the list clones.
	/// </summary>
	public static AlarmsListPage ListPage(AlarmsTab tab, Transform pages)
	{
		AlarmsListPage page = Page<AlarmsListPage>(tab, pages, "AlarmsPage", "EDIT", "ADD");
		page.noAlarmsLabel = Make.Text("NoAlarms", page.transform, "NO ALARMS");
		page.tabBar = Make.Obj("TabBarSpace", page.transform);
		ScrollView scroll = Make.Add<ScrollView>("Scroll", page.transform, 0, 0, 1);
		scroll.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 12, 0.2f);
		// Payload sits at (0, 4, -2) inside the scroll, and Container sits under Payload. The
		// ScrollContainer component therefore lies two levels below the ScrollView.
		scroll.payload = Make.Obj("Payload", scroll.transform, 0, 4, -2);
		scroll.container = Make.Obj("Container", scroll.payload.transform);
		scroll.container.AddComponent<ScrollContainer>();
		page.scrollView = scroll;
		page.alarmViewPrefab = AlarmViewPrefab(page);
		return page;
	}

	/// <summary>
	/// The row prefab keeps a back-reference to its list page. Its time, meridian and name texts
	/// sit left of centre, and the toggle sits at x 2.8.
	/// </summary>
	static AlarmView AlarmViewPrefab(AlarmsListPage page)
	{
		AlarmView v = Player.Prefab("AlarmView").AddComponent<AlarmView>();
		Transform t = v.transform;
		v.alarmsPage = page;
		v.txtTime = Make.Text("Time", t, "", -1.5f);
		v.txtMeridian = Make.Text("Meridian", t, "", 0);
		v.txtName = Make.Text("Name", t, "", -1.5f, -0.4f);
		// This holds a plain Unity TextMesh, unlike the tk2dTextMesh texts on the rest of the row.
		Make.Obj("Shrink", t).AddComponent<TextMesh>();
		v.txtRepeat = new List<tk2dTextMesh>();
		// The letters start on Sunday, so T and S each appear twice. Letter i sits at x -2 + 0.4i,
		// so Saturday (i = 6) lands at 0.4 on the row at y 0.4.
		string[] days = { "S", "M", "T", "W", "T", "F", "S" };
		for (int i = 0; i < 7; i++)
			v.txtRepeat.Add(Make.Text("Day" + i, t, days[i], -2 + i * 0.4f, 0.4f));
		v.toggle = Toggle("Switch", t, 2.8f, 0);
		v.gameButton = Make.Add<InputResponder>("Game", t, 1.5f);
		v.gameOnSprite = Make.Sprite("GameOn", v.gameButton.transform, "game_on");
		v.gameOffSprite = Make.Sprite("GameOff", v.gameButton.transform, "game_off");
		// These buttons get a null label, so they are collider-only hit areas. The widths are 1.2,
		// 1 and 3, the Edit area covers the row's middle, and REMOVE sits at the far right, at x
		// 4.4.
		v.btnShowRemove = Make.Button("ShowRemove", t, null, -4.2f, 0, 1.2f, 1);
		v.btnBack = Make.Button("Back", t, null, -3f, 0, 1, 1);
		v.btnEdit = Make.Button("Edit", t, null, 0, 0, 3, 1);
		v.btnRemove = Make.Button("Remove", t, "REMOVE", 4.4f, 0, 1.2f, 1);
		// Outside edit mode, with no REMOVE revealed.
		v.btnShowRemove.disabled = true;
		// The chained assignment turns off both components with one value.
		v.btnRemove.enabled = v.btnBack.enabled = false;
		return v;
	}

	/// <summary>
	/// The On and Off children at x +0.4 and -0.4 give the two end positions, one per state. The ON
	/// and OFF labels sit on the opposite sides, at -0.3 and 0.3. The toggle starts with isOn true.
	/// </summary>
	public static Toggle Toggle(string name, Transform parent, float x, float y)
	{
		Toggle toggle = Make.Button<Toggle>(name, parent, null, x, y, 1.6f, 1);
		toggle.onPos = Make.Obj("On", toggle.transform, 0.4f).transform;
		toggle.offPos = Make.Obj("Off", toggle.transform, -0.4f).transform;
		toggle.onBackground = Make.Sprite("Background", toggle.transform, "switch_on");
		toggle.lblOn = Make.Text("LabelOn", toggle.transform, "ON", -0.3f);
		toggle.lblOff = Make.Text("LabelOff", toggle.transform, "OFF", 0.3f);
		toggle.slider = Make.Sprite("Slider", toggle.transform, "switch_knob").gameObject;
		toggle.isOn = true;
		return toggle;
	}

	public static AlarmEditPage EditPage(AlarmsTab tab, Transform pages)
	{
		AlarmEditPage page = Page<AlarmEditPage>(tab, pages, "EditPage", "CANCEL", "SAVE");
		Transform t = page.transform;
		page.timePicker = TimePicker(t);
		// The option ids are Sound 0 and Name 1. The value labels below sit at x 3 on rows 1.3
		// apart (y -1.3 and -2.6), which matches the 1.3 row height of Make.EntryPrefab.
		page.optionsList = Make.List("Options", t, -1, new[] { "Sound", "Name" }, new[] { 0, 1 });
		page.lblSound = Make.Text("SoundValue", t, "", 3, -1.3f, -2);
		page.lblAlarmName = Make.Text("NameValue", t, "", 3, -2.6f, -2);
		page.tglSnooze = Toggle("Snooze", t, 3, -4.2f);
		page.repeatButtons = new List<InputResponder>();
		for (int i = 0; i < 7; i++)
		{
			// The seven day buttons are spaced 1.4 apart from x -4.2, so day 6 lands at 4.2 and
			// the row is centred on 0. Each button uses its day_on sprite as the clicked overlay.
			InputResponder day = Make.Button("Day" + i, t, null, -4.2f + i * 1.4f, -5.4f, 1.2f, 0.8f);
			day.buttonClickedOverlay = Make.Sprite("Overlay", day.transform, "day_on");
			page.repeatButtons.Add(day);
		}
		page.btnMiniGames = Make.Button("Minigames", t, "MINIGAME", 0, -3.4f, 4, 0.8f);
		// This label is a child of the MINIGAME button, so its x of 3 is measured from the
		// button's centre.
		page.lblMinigame = Make.Text("MinigameValue", page.btnMiniGames.transform, "", 3);
		return page;
	}

	/// <summary>
	/// Makes three spinners, Hours, Minutes and Meridian, at x -3, 0 and 3. Each is 2.5 by 5, with
	/// Upper and Lower markers at ±2.5, which is its half height. All three share one SpinnerRow
	/// prefab.
	/// </summary>
	static TimePicker TimePicker(Transform parent)
	{
		GameObject go = Make.Obj("TimePicker", parent, 0, 3);
		string[] names = { "Hours", "Minutes", "Meridian" };
		List<TimePickerSpinner> spinners = new List<TimePickerSpinner>();
		SpinnerRow row = Player.Prefab("SpinnerRow").AddComponent<SpinnerRow>();
		row.text = Make.Text("Text", row.transform, "");
		for (int i = 0; i < 3; i++)
		{
			TimePickerSpinner s = Make.Button<TimePickerSpinner>(names[i], go.transform, null, -3 + i * 3, 0, 2.5f, 5);
			s.rowPrefab = row;
			s.upperLimit = Make.Obj("Upper", s.transform, 0, 2.5f).transform;
			s.lowerLimit = Make.Obj("Lower", s.transform, 0, -2.5f).transform;
			s.handle = Make.Obj("Handle", s.transform).transform;
			// Only the Meridian spinner (i == 2) has noWrapping set.
			s.noWrapping = i == 2;
			spinners.Add(s);
		}
		TimePicker picker = go.AddComponent<TimePicker>();
		picker.spinners = spinners;
		return picker;
	}

	public static AlarmNamePage NamePage(AlarmsTab tab, Transform pages)
	{
		AlarmNamePage page = Page<AlarmNamePage>(tab, pages, "NamePage", "BACK", null);
		page.textField = TextField(page.transform);
		return page;
	}

	public static TextField TextField(Transform parent)
	{
		TextField field = Make.Add<TextField>("TextField", parent, 0, 3);
		field.lblText = Make.Text("Text", field.transform, "");
		return field;
	}

	/// <summary>
	/// Clones list.entryPrefab, then names, parents and stacks the clones 1.3 apart going down. Row
	/// i sits at y -0.032 - 1.3i, so row 2 lands at -2.632, and its shadow text is set to "2".
	/// </summary>
	static ListEntry Row(MenuList list, Transform parent, string name, int i)
	{
		ListEntry entry = (ListEntry)Object.Instantiate(list.entryPrefab);
		entry.name = name;
		entry.transform.parent = parent;
		entry.transform.localPosition = new Vector3(0, -0.032f - 1.3f * i, -1.764f);
		// The lookup needs the ListItem_Shadow child that Make.EntryPrefab creates; a clone keeps
		// that child's name.
		entry.transform.FindChild("ListItem_Shadow").GetComponent<tk2dTextMesh>().text = i + "";
		entry.index = i;
		entry.list = list;
		return entry;
	}

	public static MinigamesPage MinigamesPage(AlarmsTab tab, Transform pages)
	{
		MinigamesPage page = Page<MinigamesPage>(tab, pages, "MinigamesPage", "BACK", null);
		MenuList list = Make.List("List", page.transform, 3, new[] { "Coffee Whack", "Dunking Stranger", "Monte Carlo" }, new[] { 0, 1, 2 });
		// The rows as the page first finds them (under Helper), and the lock and checkmark
		// markers it looks up by name: row i is named 2 - i and its shadow text is i.
		for (int i = 0; i < 3; i++)
		{
			// Each pass makes two rows for index i. One goes under Helper, is named i and is added
			// to list.entries. The other is a marker directly under the list, named 2 - i, so i =
			// 0 gives "0" under Helper and "2" under the list.
			list.entries.Add(Row(list, list.transform.FindChild("Helper"), i + "", i));
			ListEntry marker = Row(list, list.transform, (2 - i) + "", i);
			// Only the marker rows have their label and divider hidden.
			marker.label.gameObject.SetActive(false);
			marker.divider.gameObject.SetActive(false);
		}
		page.list = list;
		page.checkmark = Make.Sprite("Checkmark", page.transform, "checkmark").gameObject;
		// The lock hint starts inactive, under the checkmark.
		Make.Sprite("LockHint", page.checkmark.transform, "lock_hint").gameObject.SetActive(false);
		// The minigames page starts inactive.
		page.gameObject.SetActive(false);
		return page;
	}
}
