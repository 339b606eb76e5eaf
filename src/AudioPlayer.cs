using UnityEngine;

/// <summary>
/// Plays one sound file at a time: built-in sounds from the app's folders, imported ones from the
/// documents folder.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioPlayer : MonoBehaviour {
	public enum Style { Builtin, Imported }
	
	public enum ClipMixers { NONE, ALARM }
	
	public static AudioPlayer inst;
	
	void Awake() {
		inst = this;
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
