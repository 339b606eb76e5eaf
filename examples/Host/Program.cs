// The host: plays the Unity player's part. It registers the scenes, loads the one named on the
// command line, runs frames and turns the commands read from standard input into device input.
using System;
using System.Globalization;
using UnityEngine;

public static class HostProgram
{
	/// <summary>
	/// Registers the scenes, loads the scene named by the first argument or "Clock", and runs one
	/// frame time. It then runs each non-blank, trimmed input line as a command until input ends,
	/// and returns 0.
	/// </summary>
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
		// The first word picks the command; rest is everything after that word, trimmed.
		string[] w = line.Split(' ');
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "tap": Device.Tap(Find(rest)); break;
			// The last two words are dx and dy, and the words between form the path. For example,
			// "drag Scroll 0 -3" gives the path "Scroll", dx 0 and dy -3.
			case "drag": Device.Drag(Find(string.Join(" ", w, 1, w.Length - 3)), Float(w[w.Length - 2]), Float(w[w.Length - 1])); break;
			case "type": TouchScreenKeyboard.Type(rest); Player.Run(0.1f); break;
			// A shake adds to the x acceleration, which stays raised afterwards, then steps one
			// frame.
			case "shake": Input.acceleration += new Vector3(Float(w[1]), 0, 0); Player.Step(); break;
			case "answer": chartboost.answer(int.Parse(w[1])); break;
			case "wait": Player.Run(Float(w[1])); break;
			// With no argument this prints everything. With a path that matches nothing, only the
			// "no object" line is printed.
			case "show": if (rest == "" || Find(rest) != null) Console.Write(Device.Show(rest == "" ? null : Find(rest))); break;
			case "notifications":
				foreach (LocalNotification n in NotificationServices.scheduledLocalNotifications)
					Console.WriteLine("notification at " + n.fireDate.ToString("yyyy-MM-dd HH:mm:ss") + " sound " + n.soundName + ": " + n.alertBody);
				break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way under any locale.
	/// </summary>
	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// This reports a path that matches nothing and returns null, which Device.Tap and Device.Drag
	/// then ignore.
	/// </summary>
	static GameObject Find(string path)
	{
		GameObject go = Device.Find(path);
		if (go == null) Console.WriteLine("no object " + path);
		return go;
	}
}
