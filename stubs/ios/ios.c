/* Stand-in for the iOS native functions behind [DllImport("__Internal")]: each prints what it was
   asked and keeps the state in an exported global a test can read. */
#include <stdio.h>

int statusBarVisible = 1;
int alarmSoundStopCount = 0;

/* The player that sounds the alarm (AudioPlayer) gives its stop here; stopIOSAlarmSound stops it. */
static void (*alarmSoundStop)(void);

void setAlarmSoundStop(void (*stop)(void))
{
	alarmSoundStop = stop;
}

void stopIOSAlarmSound(void)
{
	alarmSoundStopCount++;
	printf("ios: stop alarm sound\n");
	fflush(stdout);
	if (alarmSoundStop)
		alarmSoundStop();
}

/* C# bool is marshalled as a 4-byte int. */
void showStatusBar(int visible)
{
	statusBarVisible = visible != 0;
	printf("ios: status bar %s\n", statusBarVisible ? "shown" : "hidden");
	fflush(stdout);
}
