// Stand-in for the Unity engine's iOS NotificationServices: keeps the scheduled local notifications
// (nothing is delivered here, so they stay scheduled until cancelled).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class NotificationServices
	{
		static List<LocalNotification> scheduled = new List<LocalNotification>();

		public static LocalNotification[] scheduledLocalNotifications { get { return scheduled.ToArray(); } }

		public static void ScheduleLocalNotification(LocalNotification notification) { scheduled.Add(notification); }
		public static void CancelLocalNotification(LocalNotification notification) { scheduled.Remove(notification); }
		public static void CancelAllLocalNotifications() { scheduled.Clear(); }
	}
}
