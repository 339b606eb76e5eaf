using UnityEngine;

/// <summary>
/// Schedules the alarms as iOS local notifications.
/// </summary>
public class LocalNotificationController {
	/// <summary>
	/// Fires minutes and seconds from AlarmMathUtil.WholeSecondNow. Minutes -1 is a cancel request
	/// whose message names the alarm; a notification carries no alarm ID, so the request is only
	/// logged, and the save path cancels all notifications and schedules the enabled alarms again.
	/// </summary>
	public static void ScheduleLocalNotification(int minutes, int seconds, string message, string sound) {
		if (minutes == -1) {
			Dispatcher.LogToConsole("Cancel request: " + message);
			return;
		}
		
		LocalNotification notification = new LocalNotification();
		notification.fireDate = AlarmMathUtil.WholeSecondNow().AddMinutes(minutes).AddSeconds(seconds);
		notification.alertBody = message;
		notification.soundName = sound;
		NotificationServices.ScheduleLocalNotification(notification);
	}
	
	public static void CancelAllNotifications() {
		NotificationServices.CancelAllLocalNotifications();
	}
}
