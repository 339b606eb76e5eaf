// The host: plays the Unity player's part. It registers the scenes, loads the one named on the
// command line, runs frames and turns the commands read from standard input into device input.
using System;
using System.Globalization;
using UnityEngine;

public static class HostProgram
{
	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		Player.LoadNow(args.Length > 0 ? args[0] : "Clock");
		Player.Run(Player.FrameTime);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() != "")
				Command(line.Trim());
		}
		return 0;
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ');
		switch (w[0])
		{
			case "tap": Device.Tap(Find(w[1])); break;
			case "drag": Device.Drag(Find(w[1]), Float(w[2]), Float(w[3])); break;
			case "type": TouchScreenKeyboard.Type(line.Substring(5)); Player.Run(0.1f); break;
			case "shake": Input.acceleration += new Vector3(Float(w[1]), 0, 0); Player.Step(); break;
			case "answer": chartboost.answer(int.Parse(w[1])); break;
			case "wait": Player.Run(Float(w[1])); break;
			case "show": if (w.Length == 1 || Find(w[1]) != null) Console.Write(Device.Show(w.Length > 1 ? Find(w[1]) : null)); break;
			case "notifications":
				foreach (LocalNotification n in NotificationServices.scheduledLocalNotifications)
					Console.WriteLine("notification at " + n.fireDate.ToString("yyyy-MM-dd HH:mm:ss") + " sound " + n.soundName + ": " + n.alertBody);
				break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string path)
	{
		GameObject go = Device.Find(path);
		if (go == null) Console.WriteLine("no object " + path);
		return go;
	}
}
