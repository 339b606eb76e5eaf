// Stand-in for the log SDK's AlarmScheduler: keeps and counts the alarms it is given.
using System.Collections.Generic;

public class AlarmScheduler
{
	public class Entry
	{
		public string kind, name, label;
		public int hour, minute, second;
		public override string ToString() { return kind + " " + name + " " + hour + ":" + minute + ":" + second; }
	}

	static AlarmScheduler shared;
	public List<Entry> alarms = new List<Entry>();

	public static AlarmScheduler sharedInstance()
	{
		if (shared == null)
			shared = new AlarmScheduler();
		return shared;
	}

	// As AlarmTest calls it: kind, name, a label, hour, minute, second.
	public void setLocalAlarmWithTime(string kind, string name, string label, int hour, int minute, int second)
	{
		alarms.Add(new Entry { kind = kind, name = name, label = label, hour = hour, minute = minute, second = second });
	}

	public void setLocalAlarm(string kind, string name, int hour, int minute, int second)
	{
		alarms.Add(new Entry { kind = kind, name = name, hour = hour, minute = minute, second = second });
	}

	public int VPCheckAlarmSent()
	{
		FunSDK.VPLog(alarms.Count + " alarms scheduled");
		return alarms.Count;
	}
}
