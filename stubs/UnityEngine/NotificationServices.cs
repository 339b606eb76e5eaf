// Stand-in for the Unity engine's iOS NotificationServices: keeps the scheduled local notifications
// in a file in Application.persistentDataPath, as the device keeps them across starts. Nothing is
// delivered here: a notification whose time has passed is dropped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class NotificationServices
	{
		static List<LocalNotification> scheduled = new List<LocalNotification>();
		static string loadedFrom;

		// One line a notification: fire time in ticks, sound and message, URI-escaped, tab-separated.
		static List<LocalNotification> Scheduled
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "notifications.txt");
				if (file != loadedFrom)
				{
					loadedFrom = file;
					scheduled = new List<LocalNotification>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							string[] p = line.Split('\t');
							scheduled.Add(new LocalNotification { fireDate = new DateTime(long.Parse(p[0])), soundName = Uri.UnescapeDataString(p[1]), alertBody = Uri.UnescapeDataString(p[2]) });
						}
				}
				scheduled.RemoveAll(n => n.fireDate <= DateTime.Now);
				return scheduled;
			}
		}

		static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (LocalNotification n in scheduled)
				b.Append(n.fireDate.Ticks).Append('\t').Append(Uri.EscapeDataString(n.soundName ?? "")).Append('\t').Append(Uri.EscapeDataString(n.alertBody ?? "")).Append('\n');
			File.WriteAllText(loadedFrom, b.ToString());
		}

		public static LocalNotification[] scheduledLocalNotifications { get { return Scheduled.ToArray(); } }

		public static void ScheduleLocalNotification(LocalNotification notification) { Scheduled.Add(notification); Save(); }
		public static void CancelAllLocalNotifications() { Scheduled.Clear(); Save(); }
	}
}
