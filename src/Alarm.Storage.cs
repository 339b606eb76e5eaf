using UnityEngine;

public partial class Alarm {
	/// <summary>
	/// Number of alarm slots; slot i is kept in the file AlarmFilename(i).
	/// </summary>
	public static int GetMaxAlarmsCount() {
		return 16;
	}
	
	/// <summary>
	/// The lowest slot no listed alarm uses, or -1 when all are used.
	/// </summary>
	public static int FreeAlarmID() {
		for (int id = 0; id < GetMaxAlarmsCount(); id++) {
			if (alarmsList.Find(a => a.alarmID == id) == null) return id;
		}
		return -1;
	}
	
	public static string AlarmFilename(int id) {
		return "alarm" + id + ".txt";
	}
}
