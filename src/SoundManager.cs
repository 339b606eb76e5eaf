using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Subclasses call base.Awake, so inst is the latest manager, and the static helpers need it to be
/// set.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {
    public static SoundManager inst;
	public List<AudioClip> reactionSounds, tauntSounds;

    public virtual void Awake() {
        inst = this;
    }

    public static void playSound(AudioClip clip) {
        FunSDK.VPLog("Playing sound " + clip.name);
        inst.audio.PlayOneShot(clip);
    }

	public static void playReaction(){
		// The int overload excludes Count, so every clip can be picked. An empty list throws.
		playSound(inst.reactionSounds[Random.Range(0, inst.reactionSounds.Count)]);
	}

	public static void playTaunt(){
		playSound(inst.tauntSounds[Random.Range (0, inst.tauntSounds.Count)]);
	}
}
