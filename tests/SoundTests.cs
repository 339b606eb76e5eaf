/*
 * Drives the alarm sound, recorded sound and record pages of the Clock scene, along with the
 * AlarmController ringing calls. It checks the playing clip, its volume, the saved alarm fields
 * and the recorded sound names. Documents prepares a fresh data folder with two recorded files and
 * a names list. OpenSoundPage reaches the sound page through a new alarm's edit page. Support.Keep
 * saves alarms before the scene starts so that they load with it.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The alarm sounds: the sound and record pages of the Clock scene, and the ringing calls.
public class SoundTests : System.IDisposable
{
	/// <summary>
	/// Paths of the edit page, the sound list and its recorded sounds section under the alarms
	/// sub-pages.
	/// </summary>
	const string Edit = Support.Pages + "EditPage/", Sounds = Support.Pages + "SoundPage/Scroll/Payload/", Recorded = Sounds + "RecordedSounds/";

	static AudioSource Sound { get { return AudioPlayer.inst.audio; } }

	// Previews play at full volume again for the tests after.
	public void Dispose() { AlarmController.SetVolume(1f); }

	// Recorded sounds of 2 and 3 s after a pair whose file is gone; a pair names its file twice.
	static string Documents()
	{
		string dir = Support.Fresh();
		Directory.CreateDirectory(dir + "/recordedsounds");
		File.WriteAllBytes(dir + "/recordedsounds/rec1.wav", new byte[32000]);
		File.WriteAllBytes(dir + "/recordedsounds/rec2.wav", new byte[48000]);
		// Each name appears twice, and gone.wav has no file, so only rec1.wav and rec2.wav should
		// reach the list.
		File.WriteAllText(dir + "/recordedsoundnames.txt", "gone.wav\ngone.wav\nrec1.wav\nrec1.wav\nrec2.wav\nrec2.wav\n");
		return dir;
	}

	static AlarmSoundPage OpenSoundPage()
	{
		// Adding an alarm opens its edit page, and SOUND then opens the sound page for that
		// temporary alarm.
		Support.Tap(Support.Pages + "AlarmsPage/ADD");
		Support.Tap(Edit + "Options/SOUND");
		return (AlarmSoundPage)AlarmsTab.inst.soundPage;
	}

	static string[] Rows(MenuList list)
	{
		// Reads each row's label text in list order.
		return list.entries.ConvertAll(e => e.label.text).ToArray();
	}

	[Fact]
	public void ChoosingASoundPreviewsItOnceAtTheAlarmVolumeAndSavingKeepsIt()
	{
		Support.Fresh();
		Support.Start("Clock");
		AlarmSoundPage page = OpenSoundPage();
		Assert.Equal(new[] { "CELL PHONE", "FANFARE", "OLD-FASHIONED PHONE", "RADIO", "STANDING ON A BRIGHT STAR", "TICK-TOCK", "WHY NOT RISK EVERYTHING?" }, Rows(page.list_ringtones));
		Support.Tap(Recorded + "DELETE SOUNDS");
		// With no recordings, delete mode adds no delete button to the record row.
		Assert.Null(Device.Find(Recorded + "RECORD NEW SOUND/DeleteButton(Clone)"));
		Support.Tap(Support.Pages + "SoundPage/BACK");
		Support.Tap(Edit + "Options/SOUND");
		AlarmController.SetVolume(0.5f);
		Support.Tap(Sounds + "AlarmSounds/BIRDS");
		// A single tap plays birds.caf once, at the alarm volume set just before.
		Assert.Equal(new object[] { "alarmsounds/birds.caf", true, 0.5f, 1 }, new object[] { Sound.clip.name, Sound.isPlaying, Sound.volume, Sound.history.FindAll(c => c.name == Sound.clip.name).Count });
		Support.Tap(Support.Pages + "SoundPage/BACK");
		Assert.Equal("BIRDS", Support.Text(Edit + "SoundValue"));
		Support.Tap(Edit + "SAVE");
		// Clearing the list makes LoadAlarmsFromFile read back what SAVE wrote. The alarm keeps
		// the bare name, while its notification and the scheduled notification use the file name.
		Alarm.alarmsList = null;
		Alarm.LoadAlarmsFromFile();
		Assert.Equal(new[] { "birds", "birds.caf", "birds.caf" }, new[] { Alarm.alarmsList[0].alarmSound, Alarm.alarmsList[0].notificationSound, NotificationServices.scheduledLocalNotifications[0].soundName });
	}

	[Fact]
	public void LockedRowsUnlockUpToTheStoredCount()
	{
		Support.Fresh();
		Support.Start("Clock");
		MenuList list = ((AlarmSoundPage)AlarmsTab.inst.soundPage).list_alarmSounds;
		list.entries.ForEach(e => e.Locked = true);
		// With every row locked and a stored count of 3, opening the page unlocks only the first
		// three of the seven rows.
		chartboost.setInt(Purchase.kUnconditionalSounds, 3);
		OpenSoundPage();
		Assert.Equal(new[] { false, false, false, true, true, true, true }, list.entries.ConvertAll(e => list.indexIsLocked(e.index)).ToArray());
	}

	[Fact]
	public void RecordedSoundsArePickedFromTheDocumentsAndDeletedOnlyOnOk()
	{
		string dir = Documents();
		Support.Start("Clock");
		MenuList list = OpenSoundPage().list_recordedSounds;
		// gone.wav is skipped, and each remaining pair becomes one numbered row ahead of the two
		// fixed rows.
		Assert.Equal(new[] { "SOUND 01:", "SOUND 02:", "RECORD NEW SOUND", "DELETE SOUNDS" }, Rows(list));
		Support.Tap(Recorded + "SOUND 02:");
		Assert.Equal(new[] { "rec2.wav", "rec2.wav" }, new[] { AlarmsTab.inst.tempAlarm.alarmSound, AlarmsTab.inst.tempAlarm.notificationSound });
		// The preview clip is named by its full path in the data folder.
		Assert.Equal(dir + "/recordedsounds/rec2.wav", Sound.clip.name);

		Support.Tap(Recorded + "DELETE SOUNDS");
		// Delete mode adds buttons only to the two sound rows, placed at their rows.
		Assert.Equal(new[] { true, true, false, false }, list.entries.ConvertAll(e => e.transform.FindChild("DeleteButton(Clone)") != null).ToArray());
		Assert.Equal(list.entries[1].transform.position, Device.Find(Recorded + "SOUND 02:/DeleteButton(Clone)").transform.position);
		// The queued answer is used by the next dialog. Answer 1 leaves all four rows, and answer
		// 0 below removes the row and its name.
		chartboost.answer(1);
		Support.Tap(Recorded + "SOUND 02:/DeleteButton(Clone)");
		Assert.Equal(new object[] { "Delete SOUND 02:?", 4 }, new object[] { chartboost.lastTitle, list.entries.Count });
		chartboost.answer(0);
		Support.Tap(Recorded + "SOUND 02:/DeleteButton(Clone)");
		Assert.Equal(new[] { "SOUND 01:", "RECORD NEW SOUND", "DELETE SOUNDS" }, Rows(list));
		Assert.Equal(new[] { "rec1.wav" }, AlarmController.recordedSoundNames());
	}

	[Fact]
	public void DeletedSoundsStopRingingButComeBackOnTheNextStartAndUnknownNamesAreIgnored()
	{
		Documents();
		Support.Keep(new Alarm { alarmID = 0, alarmSound = "rec1.wav" });
		Support.Start("Clock");
		// An unknown name changes nothing.
		AlarmController.DeleteRecordedSound("nosuch");
		AlarmController.DeleteRecordedSound("rec1.wav");
		Assert.Equal(new[] { "rec2.wav" }, AlarmController.recordedSoundNames());
		Assert.False(AlarmController.dynamicAlarmNames.ContainsKey("rec1.wav"));
		Alarm.testAlarmIndex = 0;
		AlarmController.TurnOnAlarm();
		// Ringing an alarm whose recorded sound was deleted plays nothing.
		Assert.False(Sound.isPlaying);
		Support.Start("Clock");
		// The next start lists rec1.wav again, next to rec2.wav.
		Assert.Equal(new[] { "rec1.wav", "rec2.wav" }, AlarmController.recordedSoundNames());
	}

	[Fact]
	public void TheRecordPagePlaysItsClipWhileTheBarAdvancesAndTypingNamesIt()
	{
		// The extra file is named Custom.wav, which the record page uses as its file name.
		File.WriteAllBytes(Documents() + "/recordedsounds/Custom.wav", new byte[48000]);
		Support.Start("Clock");
		OpenSoundPage();
		RecordView page = (RecordView)AlarmsTab.inst.recordPage;
		Support.Tap(Recorded + "RECORD NEW SOUND");
		Support.Tap(Support.Pages + "RecordPage/TextFieldButton");
		TouchScreenKeyboard.Type("Morning");
		Support.Tap(Support.Pages + "RecordPage/Play");
		Assert.Equal(new[] { "Custom.wav", "Morning" }, new[] { page.filename, page.displayName });
		Transform bar = page.progressBar.middle.transform;
		float p = bar.localScale.x;
		// Play starts the microphone flag and shows the bar already past 0.1.
		Assert.True(Microphone.isPlayingCached && page.progressBar.gameObject.activeSelf && p > 0.1f);
		UnityEngine.Player.Run(1f);
		// One second later the bar has grown by more than 0.25, and two seconds after that it is
		// hidden.
		Assert.True(bar.localScale.x > p + 0.25f);
		UnityEngine.Player.Run(2f);
		Assert.False(page.progressBar.gameObject.activeSelf);
	}

	[Fact]
	public void RingingPlaysVibratesAndLightsTheClockUntilTurnedOff()
	{
		Support.Fresh();
		Support.Keep(new Alarm { alarmID = 0, alarmSound = "radio" }, new Alarm { alarmID = 2, alarmSound = "birds" });
		Support.Start("Clock");
		ClockLoader.load(1);
		AlarmController.SetVolume(0.6f);
		int buzz = Handheld.vibrationCount;
		// Starting alarm 1 rings birds at the alarm volume of 0.6. Within 3 s it vibrates twice
		// and lights the digital face's indicator.
		Alarm.alarmsList[1].StartAlarm();
		UnityEngine.Player.Run(3f);
		Renderer light = Device.Find("DigitalClock(Clone)/AlarmIndicator").GetComponent<Renderer>();
		Assert.Equal(new object[] { "alarmsounds/birds.caf", true, 0.6f, true, buzz + 2, true }, new object[] { Sound.clip.name, Sound.isPlaying, Sound.volume, Alarm.alarmIsOccuring, Handheld.vibrationCount, light.enabled });

		AlarmController.SetVolume(1f);
		AlarmController.TurnOffAlarm();
		UnityEngine.Player.Run(3f);
		// After turning off, the sound stops, no further vibration is counted, the "alarm" volume
		// still reads 0.6 despite the SetVolume(1f) call, and the light goes out.
		Assert.Equal(new object[] { false, buzz + 2, 0.6f, false }, new object[] { Sound.isPlaying, Handheld.vibrationCount, MusicController.GetVolume("alarm"), light.enabled });
	}

	[Fact]
	public void TheSnoozePopupOffersTheNextAlarmsTimePastTheFirst()
	{
		Support.Fresh();
		Support.Keep(new Alarm { alarmID = 0, alarmHour = 7, alarmMinute = 5 }, new Alarm { alarmID = 1, alarmHour = 9 });
		Support.Start("Clock");
		AlarmController controller = Device.Find("AlarmController").GetComponent<AlarmController>();
		controller.showSnoozePopup();
		// With no alarm index set, the popup offers a 10-minute snooze.
		Assert.Equal(new[] { "SNOOZE 10 MINUTES", "DISMISS" }, chartboost.lastButtons);
		Alarm.testAlarmIndex = 1;
		// With index 1, the popup instead offers the 7:05 time of alarm 0.
		controller.showSnoozePopup();
		Assert.Equal(new[] { "NEXT 7:05", "DISMISS" }, chartboost.lastButtons);
	}

	[Fact]
	public void ANoneOrUnknownSoundRingsNothing()
	{
		Support.Fresh();
		Support.Keep(new Alarm { alarmID = 0, alarmSound = "none" }, new Alarm { alarmID = 1, alarmSound = "nosuch" });
		Support.Start("Clock");
		for (Alarm.testAlarmIndex = 0; Alarm.testAlarmIndex < 2; Alarm.testAlarmIndex++) {
			AlarmController.TurnOnAlarm();
			// Neither "none" nor an unknown name plays a clip or marks the alarm as ringing.
			Assert.False(Sound.isPlaying || Alarm.alarmIsOccuring);
		}
	}
}
