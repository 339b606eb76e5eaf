// The dummy minigame and the debug scenes.
using UnityEngine;

public static class DebugScenes
{
	/// <summary>
	/// Registers four scenes by name; each builder method is passed to Player.RegisterScene under
	/// that name.
	/// </summary>
	public static void Register()
	{
		Player.RegisterScene("DummyMinigame", DummyMinigame);
		Player.RegisterScene("AlarmTest", AlarmTest);
		Player.RegisterScene("FlipDisplayTest", FlipDisplayTest);
		Player.RegisterScene("ListTest", ListTest);
	}

	static void DummyMinigame()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		InputResponder panel = Make.Button("Panel", null, "DUMMY MINIGAME", 0, 0, 10, 14);
		// The panel has no parent, so this moves it from the z of -1 that Make.Button set to world
		// z 0.
		panel.transform.position = new Vector3(0, 0, 0);
		DummyMinigame game = panel.gameObject.AddComponent<DummyMinigame>();
		game.btnWin = Make.Button("Win", panel.transform, "WIN", 0, -3, 3, 1);
	}

	static void AlarmTest()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		Make.Add<AlarmTest>("AlarmTest", null);
		AlarmTestButton button = Make.Add<AlarmTestButton>("AlarmTestButton", null);
		// The responder is a child named Button under AlarmTestButton, reached through resp, with
		// a 6 by 2 collider.
		button.resp = Make.Button("Button", button.transform, "TEST 2400 ALARMS", 0, 0, 6, 2);
		Make.Obj("SunFlare", null);
	}

	static void FlipDisplayTest()
	{
		Scenes.Camera();
		FlipDisplayTest test = Make.Add<FlipDisplayTest>("FlipDisplayTest", null);
		test.flip = ClockScene.FlipDisplay("Display", test.transform, 0, 0);
	}

	static void ListTest()
	{
		Scenes.Camera();
		Make.Add<ListTest>("ListTest", null);
	}
}
