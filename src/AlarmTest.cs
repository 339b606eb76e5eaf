/*
 * Schedules 720 local alarms in Start, one for each pair of loop counters 0..11 and 0..59, then
 * runs the sent-alarm check.
 */
using UnityEngine;

public partial class AlarmTest : Test {
	public AlarmTest(){

	}

	void Start(){
		for(int i = 0; i < 12; i++){
			for(int j = 0; j < 60; j++){
				AlarmScheduler.sharedInstance().setLocalAlarmWithTime("kiip", zeroPad(j)+"_"+i+"_0_22", zeroPad(j), i, 0, 22);
			}
		}

		AlarmScheduler.sharedInstance().VPCheckAlarmSent();
	}

}
