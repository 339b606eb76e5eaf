// Stand-in for the Unity engine's Handheld: the device vibration, counted and printed.
using System;

namespace UnityEngine
{
	public static class Handheld
	{
		public static int vibrationCount;

		public static void Vibrate()
		{
			vibrationCount++;
			Console.WriteLine("vibrate");
		}
	}
}
