// Stand-in for the native dialog and settings bridge `chartboost`: dialogs are printed and answered
// by the host (answer), settings are kept in a dictionary (setInt).
using System;
using System.Collections.Generic;

public static class chartboost
{
	public static Queue<int> answers = new Queue<int>();
	public static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static string lastTitle;
	public static string lastMessage;
	public static string[] lastButtons;

	// The host queues the index of the button the user presses in the next dialog.
	public static void answer(int n) { answers.Enqueue(n); }

	public static int showInfoDialog(string title, string message, string[] buttons)
	{
		return showInfoDialog(title, message, buttons, null);
	}

	// Returns the answered button index, -1 when none was queued.
	public static int showInfoDialog(string title, string message, string[] buttons, string kind)
	{
		lastTitle = title;
		lastMessage = message;
		lastButtons = buttons;
		Console.WriteLine("dialog" + (kind != null ? " (" + kind + ")" : "") + ": " + title + (message != null ? " - " + message : ""));
		for (int i = 0; i < buttons.Length; i++)
			Console.WriteLine("  [" + i + "] " + buttons[i]);
		int choice = answers.Count > 0 ? answers.Dequeue() : -1;
		Console.WriteLine("  answered " + choice);
		return choice;
	}

	public static int getInt(string key)
	{
		int v;
		return ints.TryGetValue(key, out v) ? v : 0;
	}

	public static void setInt(string key, int value) { ints[key] = value; }
}
