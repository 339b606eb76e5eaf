// Stand-in for the analytics/log SDK: VPLog prints and keeps the line.
using System;
using System.Collections.Generic;

public static class FunSDK
{
	public static List<string> log = new List<string>();

	public static void VPLog(string line)
	{
		log.Add(line);
		Console.WriteLine(line);
	}
}
