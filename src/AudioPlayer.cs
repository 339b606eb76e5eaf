using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Plays one sound file at a time: built-in sounds from the app's folders, imported ones from the
/// documents folder.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioPlayer : MonoBehaviour {
	public enum Style { Builtin, Imported }
	
	public enum ClipMixers { NONE, ALARM }
	
	public static AudioPlayer inst;
	
	// The native alarm sound's stop (stopIOSAlarmSound, AlarmController.TurnOffAlarm) stops this player.
	delegate void StopCall();
	private static StopCall stopCall = Stop;
	
	[DllImport("__Internal")]
	private static extern void setAlarmSoundStop(StopCall stop);
	
	void Awake() {
		inst = this;
		setAlarmSoundStop(stopCall);
	}
	
	public static void Stop() {
		if (inst != null) inst.audio.Stop();
	}
	
	/// <summary>
	/// Stops what plays and plays the file; fpStopMusic also silences the music ("ipod").
	/// </summary>
	public static void PlayExclusive(string file, Style style, float fpVolume = 1f, bool fpStopMusic = true) {
		if (fpStopMusic) {
			MusicController.SetVolumeTo("ipod", 0f, true);
		}
		
		string baseName = System.IO.Path.GetFileNameWithoutExtension(file);
		int length = AlarmController.alarmSoundLengths.ContainsKey(baseName) ? AlarmController.alarmSoundLengths[baseName] : 10;
		
		AudioSource source = inst.audio;
		source.Stop();
		source.clip = AudioClip.Placeholder(file, length);
		source.volume = fpVolume;
		source.Play();
	}
}
