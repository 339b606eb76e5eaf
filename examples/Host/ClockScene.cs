// The "Clock" scene: camera, input, alarms, the clock faces, the tab bar with the alarms tab and
// settings, and the store manager. Only the objects, names and fields the scripts read.
using System.Collections.Generic;
using UnityEngine;

public static class ClockScene
{
	/// <summary>
	/// Builds the scene in this order: camera, input manager, and one AlarmController object
	/// carrying the alarm, music and audio components. Then come the clock loader, the UI at z -20,
	/// the tab bar, the UI manager, the purchase manager and the BuyButton resource.
	/// </summary>
	public static void Build()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		GameObject alarms = Make.Obj("AlarmController", null);
		alarms.AddComponent<AlarmController>();
		alarms.AddComponent<MusicController>();
		alarms.AddComponent<AudioPlayer>();

		ClockLoader loader = Make.Add<ClockLoader>("ClockLoader", null);
		// The prefab order, analog, digital and flip, matches ids 0, 1 and 2 in the settings
		// ClockList below.
		loader.prefabs = new List<Clock> { AnalogPrefab(), DigitalPrefab(), FlipPrefab() };

		Transform ui = Make.Obj("UI", null, 0, 0, -20).transform;
		// The alarms tab is built first, because UIManager later reads tab.alarmsPage.
		AlarmsTab tab = AlarmsTabObject(ui);
		Transform settingsView = Make.Obj("Settings", ui).transform;
		SettingsPage settings = settingsView.gameObject.AddComponent<SettingsPage>();
		settings.clockList = Make.List("ClockList", settingsView, 3, new[] { "Analog", "Digital", "Flip" }, new[] { 0, 1, 2 });
		settings.checkmark = Make.Sprite("Checkmark", settingsView, "checkmark").gameObject;

		// The bar sits at y -6.5 and z -5 inside the UI. Its three tab buttons are 3 wide and
		// spaced 3.3 apart.
		Transform bar = Make.Obj("TabBar", ui, 0, -6.5f, -5).transform;
		TabBar tabBar = bar.gameObject.AddComponent<TabBar>();
		// Only the clock tab has a status bar, and only the alarms tab is the default.
		TabButton(bar, "ClockTab", "CLOCK", -3.3f, Make.Obj("ClockView", ui), false, true);
		TabButton(bar, "AlarmsTab", "ALARMS", 0, tab.gameObject, true, false);
		TabButton(bar, "SettingsTab", "SETTINGS", 3.3f, settingsView.gameObject, false, false);

		UIManager manager = Make.Add<UIManager>("UIManager", null);
		manager.sceneTabBar = tabBar;
		// sceneView points at the alarms list page, not at the tab object itself.
		manager.sceneView = tab.alarmsPage.transform;
		manager.busyIndicator = Make.Sprite("BusyIndicator", null, "busy").gameObject;

		Make.Add<PurchaseManager>("PurchaseManager", null);
		Player.RegisterResource("BuyButton", BuyButtonPrefab());
	}

	static void TabButton(Transform bar, string name, string label, float x, GameObject view, bool isDefault, bool hasStatusBar)
	{
		// Every tab has the same tab_on and tab_off sprites, plus a label child made here.
		// Make.Button adds no label of its own for null.
		TabButton b = Make.Button<TabButton>(name, bar, null, x, 0, 3, 1);
		b.label = Make.Text("Label", b.transform, label);
		b.spriteOn = Make.Sprite("On", b.transform, "tab_on");
		b.spriteOff = Make.Sprite("Off", b.transform, "tab_off");
		b.view = view;
		b.isDefault = isDefault;
		b.hasStatusBar = hasStatusBar;
	}

	static AnalogClock AnalogPrefab()
	{
		AnalogClock c = Player.Prefab("AnalogClock").AddComponent<AnalogClock>();
		Transform t = c.transform;
		Make.Sprite("Face", t, "analog_face");
		c.hourHand = Make.Sprite("HourHand", t, "hour_hand").gameObject;
		c.minuteHand = Make.Sprite("MinuteHand", t, "minute_hand").gameObject;
		c.secondHand = Make.Sprite("SecondHand", t, "second_hand").gameObject;
		c.hourShadow = Make.Obj("HourShadow", t);
		c.minuteShadow = Make.Obj("MinuteShadow", t);
		c.secondShadow = Make.Obj("SecondShadow", t);
		return c;
	}

	static DigitalClock DigitalPrefab()
	{
		DigitalClock c = Player.Prefab("DigitalClock").AddComponent<DigitalClock>();
		Transform t = c.transform;
		// The hour and minute digits sit at x -3, -2, 0 and 1, with the colon at -1. All digits
		// start on the "_0" sprite. The date row sits below, at y -2.
		c.h1 = Make.Sprite("H1", t, "_0", -3);
		c.h2 = Make.Sprite("H2", t, "_0", -2);
		c.colon = Make.Sprite("Colon", t, "colon", -1);
		c.m1 = Make.Sprite("M1", t, "_0", 0);
		c.m2 = Make.Sprite("M2", t, "_0", 1);
		c.am = Make.Sprite("AM", t, "AM", 2.5f);
		c.pm = Make.Sprite("PM", t, "PM", 2.5f);
		c.monthSprite = Make.Sprite("Month", t, "1", -2, -2);
		c.date1 = Make.Sprite("Date1", t, "_0", 0, -2);
		c.date2 = Make.Sprite("Date2", t, "_0", 1, -2);
		c.yearSprite = Make.Sprite("Year", t, "year", 2, -2);
		c.days = new List<tk2dSprite>();
		// There are eight day sprites for seven names. Index (7 - i) % 7 gives Sunday for i 0,
		// Saturday for i 1, Monday for i 6 and Sunday again for i 7. They are placed from x -4 to
		// 3 at y 2.
		for (int i = 0; i < 8; i++)
			c.days.Add(Make.Sprite("Day" + i, t, new[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" }[(7 - i) % 7], i - 4, 2));
		c.alarmIndicator = Make.Sprite("AlarmIndicator", t, "alarm_on", 3, 2);
		// The alarm indicator starts with its renderer off, in both the digital and the flip
		// clock.
		c.alarmIndicator.renderer.enabled = false;
		return c;
	}

	static FlipClock FlipPrefab()
	{
		FlipClock c = Player.Prefab("FlipClock").AddComponent<FlipClock>();
		Transform t = c.transform;
		c.hourDisplay = FlipDisplay("Hour", t, -2, 0);
		c.minuteDisplay = FlipDisplay("Minute", t, 2, 0);
		c.dayOfWeekDisplay = FlipDisplay("DayOfWeek", t, -3, -3);
		c.dayOfMonthDisplay = FlipDisplay("DayOfMonth", t, 0, -3);
		c.monthDisplay = FlipDisplay("Month", t, 3, -3);
		c.colon = Make.Sprite("Colon", t, "colon");
		c.alarmIndicator = Make.Sprite("AlarmIndicator", t, "alarm_on", 3, 2);
		c.alarmIndicator.renderer.enabled = false;
		c.amIndicator = Make.Sprite("AM", t, "AM", 4, 0);
		c.pmIndicator = Make.Sprite("PM", t, "PM", 4, -0.5f);
		return c;
	}

	/// <summary>
	/// Top sits at y +0.5 and Bottom at -0.5. Each holds two sprites that start with empty sprite
	/// names.
	/// </summary>
	public static FlipDisplay FlipDisplay(string name, Transform parent, float x, float y)
	{
		FlipDisplay d = Make.Add<FlipDisplay>(name, parent, x, y);
		d.top = Make.Obj("Top", d.transform, 0, 0.5f);
		d.bottom = Make.Obj("Bottom", d.transform, 0, -0.5f);
		d.topItem1 = Make.Sprite("TopItem1", d.top.transform, "");
		d.topItem2 = Make.Sprite("TopItem2", d.top.transform, "");
		d.bottomItem1 = Make.Sprite("BottomItem1", d.bottom.transform, "");
		d.bottomItem2 = Make.Sprite("BottomItem2", d.bottom.transform, "");
		return d;
	}

	static GameObject BuyButtonPrefab()
	{
		GameObject go = Player.Prefab("BuyButton");
		// The three texts live at Viewport/Content and are named Title_text, Price_text and
		// Sprite_string.
		Transform content = Make.Obj("Content", Make.Obj("Viewport", go.transform).transform).transform;
		Make.Text("Title_text", content, "");
		Make.Text("Price_text", content, "", 3);
		Make.Text("Sprite_string", content, "", -3);
		// On the store page's list: the button before the list's background, its DETAILS before the rows.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(8, 2, 0.2f);
		// The centre's z of -0.5 moves the button's collider forward of the object's origin.
		box.center = new Vector3(0, 0, -0.5f);
		IAPItem item = go.AddComponent<IAPItem>();
		item.detailsButton = Make.Button("Details", go.transform, "DETAILS", 3, -0.5f);
		// This resets the z that Make.Button set to -1, putting DETAILS at -2, in front of the
		// button's own collider at -0.5.
		item.detailsButton.transform.localPosition = new Vector3(3, -0.5f, -2);
		go.AddComponent<InputResponder>();
		return go;
	}

	static AlarmsTab AlarmsTabObject(Transform ui)
	{
		AlarmsTab tab = Make.Add<AlarmsTab>("AlarmsTab", ui);
		tab.pageStack = new List<PageView>();
		tab.lblTitle = Make.Text("Title", tab.transform, "", 0, 6.5f, -3);
		// Pages live at alarms_ui/SubPageManager, next to an empty child named AlarmsTab.
		Transform pages = Make.Obj("SubPageManager", Make.Obj("alarms_ui", tab.transform).transform).transform;
		Make.Obj("AlarmsTab", pages);
		tab.alarmsPage = AlarmPages.ListPage(tab, pages);
		tab.editPage = AlarmPages.EditPage(tab, pages);
		tab.namePage = AlarmPages.NamePage(tab, pages);
		tab.soundPage = SoundPages.SoundPage(tab, pages);
		tab.recordPage = SoundPages.RecordPage(tab, pages);
		tab.minigamesPage = AlarmPages.MinigamesPage(tab, pages);
		// The purchases page is built into the same pages parent, and its return value is not kept
		// here.
		StorePages.PurchasesPage(tab, pages);
		return tab;
	}
}
