using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the named volumes ("alarm", "ipod"); the "alarm" volume is the one AudioPlayer plays at.
/// </summary>
public class MusicController : MonoBehaviour {
	public static MusicController instance;
	
	private static Dictionary<string, float> volumes = new Dictionary<string, float>();
	private static Dictionary<string, float> savedVolumes = new Dictionary<string, float>();
	
	void Awake() {
		instance = this;
	}
	
	public bool AudioPlayerComponentIsOn {
		get {
			AudioPlayer player = GetComponent<AudioPlayer>();
			return player != null && player.enabled;
		}
	}
	
	public static float GetStartVol(string name) {
		return 1f;
	}
	
	public static float GetVolume(string name) {
		return volumes.ContainsKey(name) ? volumes[name] : GetStartVol(name);
	}
	
	public static void SaveVolume(string name) {
		savedVolumes[name] = GetVolume(name);
	}
	
	public static void RestoreVolume(string name) {
		if (savedVolumes.ContainsKey(name)) {
			SetVolumeTo(name, savedVolumes[name], true);
		}
	}
	
	/// <summary>
	/// With apply set, a sound that plays under that name takes the volume at once.
	/// </summary>
	public static void SetVolumeTo(string name, float volume, bool apply) {
		volumes[name] = volume;
		if (apply && name == "alarm" && AudioPlayer.inst != null) {
			AudioPlayer.inst.audio.volume = volume;
		}
	}
}
