/// <summary>
/// Takes an alarm out of the list and out of its slot, then saves and schedules the rest.
/// </summary>
public class AlarmManager {
	public static void removeAlarm(Alarm alarm) {
		Alarm.alarmsList.Remove(alarm);
		system.deleteCachedFile(Alarm.AlarmFilename(alarm.alarmID));
		Alarm.SaveAlarms();
		AlarmController.ScheduleAllAlarms(false);
	}
}
