using System;

public class AlarmMathUtil {
	/// <summary>
	/// Time from now to the alarm's next hour and minute. A one-time alarm (no day bits) goes off
	/// later today or else tomorrow; a repeating one on the next set day (bits 0..6, Sunday first;
	/// bit 7 is not a day). Counted from the whole second, as the caller drops the fraction.
	/// </summary>
	public static TimeSpan GetTimeToNextOccurance(Alarm alarm) {
		DateTime now = DateTime.Now;
		now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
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
}
