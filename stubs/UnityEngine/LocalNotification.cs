// Stand-in for the Unity engine's iOS LocalNotification: what is to be shown when.
using System;
using System.Collections;

namespace UnityEngine
{
	public class LocalNotification
	{
		public DateTime fireDate;
		public string alertBody, alertAction, soundName;
		public bool hasAction = true;
		public int applicationIconBadgeNumber;
		public IDictionary userInfo = new Hashtable();

		public override string ToString() { return fireDate.ToString("yyyy-MM-dd HH:mm:ss") + " \"" + alertBody + "\" sound " + soundName; }
	}
}
