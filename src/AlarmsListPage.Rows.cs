using UnityEngine;
using System.Collections;

public partial class AlarmsListPage {
	/// <summary>
	/// Called by a row after its alarm was removed: the rows are built again.
	/// </summary>
	public void removeAlarm(Alarm alarm) {
		refreshAlarmViews(true);
	}
	
	public void editAlarm(Alarm alarm) {
		alarmsTab.editAlarm(alarm);
	}
	
	/// <summary>
	/// Builds the rows again once the old ones have shrunk away.
	/// </summary>
	public IEnumerator refreshAlarmView() {
		yield return new WaitForSeconds(0.45f);
		refreshAlarmViews(false);
	}
}
