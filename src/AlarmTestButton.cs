using UnityEngine;

public class AlarmTestButton : MonoBehaviour {
	public InputResponder resp;

    public void Start() {
        resp.delegates.mouseDown += EnableTestAlarm;
    }

	private void EnableTestAlarm() {
        FunSDK.VPLog("onclick");
		// The counters run on from one alarm to the next. i 0..54 gives sec 5..59 at min 0, i 55
		// gives min 1, sec 0, and the last alarm min 40. The hour branches never run.
		int sec = 4;
		int min = 0;
		int hr = 0 ;
        int hour = 0 ;
		for(int i = 0; i < 2400; i++) {
            sec = sec + 1;
			
            string name = "t " + (i);
			
			if (sec > 59)
			{
				sec = 0;
				min = min + 1;
			}
			
			if (min > 59)
			{
				min = 0;
				hr = hr + 1;
				iTween.PunchPosition (GameObject.Find ("SunFlare"), iTween.Hash ("amount", Camera.main.transform.up.normalized * 10, "time", 10.0f, "easetype", iTween.EaseType.easeOutBack));
				
			}
			
			if (hr > 11)
			{
				hr = 0;
				hour = hour + 1;
			}
			
			if (hour > 23){
				hour = 0;
			}
			
			AlarmScheduler.sharedInstance().setLocalAlarm("kiip", name, hour, min, sec);
            FunSDK.VPLog("Set alarm: " + name);
            
        }

        // Checked once, after all 2400 are queued.
        AlarmScheduler.sharedInstance().VPCheckAlarmSent();
		FunSDK.VPLog("Scheduled 2400 alarms (Test)");
	}
}
