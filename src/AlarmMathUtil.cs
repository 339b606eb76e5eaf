using System;

public class AlarmMathUtil {
	/// <summary>
	/// Time from now to the alarm's next hour and minute. A one-time alarm (no day bits) goes off
	/// later today or else tomorrow; a repeating one on the next set day (bits 0..6, Sunday first;
	/// bit 7 is not a day). Counted from WholeSecondNow, as the caller drops the fraction.
	/// </summary>
	public static TimeSpan GetTimeToNextOccurance(Alarm alarm) {
		DateTime now = WholeSecondNow();
		DateTime next = now.Date.AddHours(alarm.alarmHour).AddMinutes(alarm.alarmMinute);
		int days = alarm.repeatMask & 127;
		
		for (int i = 0; i < 8; i++) {
			DateTime candidate = next.AddDays(i);
			if (candidate <= now) continue;
			if (days == 0 || (days & (1 << (int)candidate.DayOfWeek)) != 0) {
				return candidate - now;
			}
		}
		return next.AddDays(1) - now;
	}
	
	/// <summary>
	/// Now without its fraction of a second: the time to an alarm and its notification's fire time
	/// both count from it.
	/// </summary>
	public static DateTime WholeSecondNow() {
		DateTime now = DateTime.Now;
		return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
	}
}
