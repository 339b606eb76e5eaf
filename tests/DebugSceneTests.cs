/*
 * Empties the scheduler, loads the AlarmTest scene, and checks the 720 alarms it schedules on
 * start. It then checks the 2400 alarms its button adds and the log line that reports them.
 */
using Xunit;

public class DebugSceneTests
{
	[Fact]
	public void TheAlarmTestSceneSchedulesItsAlarmsAndItsButtonTwoThousandFourHundredMore()
	{
		Support.Fresh();
		AlarmScheduler.sharedInstance().alarms.Clear();
		Support.Start("AlarmTest");
		var alarms = AlarmScheduler.sharedInstance().alarms;
		Assert.Equal(720, alarms.Count);
		Assert.Equal("kiip 07_11_0_22 11:0:22", alarms[11 * 60 + 7].ToString());
		Assert.Equal("07", alarms[11 * 60 + 7].label);

		Support.Tap("AlarmTestButton/Button");
		Assert.Equal(720 + 2400, alarms.Count);
		// Entries 54 and 55 of the added batch fall on either side of a minute.
		Assert.Equal("kiip t 54 0:0:59", alarms[720 + 54].ToString());
		Assert.Equal("kiip t 55 0:1:0", alarms[720 + 55].ToString());
		Assert.Equal("Scheduled 2400 alarms (Test)", FunSDK.log[FunSDK.log.Count - 1]);
	}
}
