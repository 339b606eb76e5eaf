/*
 * Plays game audio through one AudioSource, reached statically via inst, which the latest Awake
 * sets. Subclasses per minigame add their own clips and a second typed instance. Reaction and
 * taunt sounds are picked at random from their lists.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Guarantees the AudioSource that playSound and setVolume use.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {
    public static SoundManager inst;
	public List<AudioClip> reactionSounds, tauntSounds;
	// Clips played by number (Dunk_Ball: 3 throw, 4 wall, 5 taunt).
	public List<AudioClip> effectSounds = new List<AudioClip>();

    public virtual void Awake() {
        inst = this;
    }

    public static void playSound(AudioClip clip) {
        FunSDK.VPLog("Playing sound " + clip.name);
        inst.audio.PlayOneShot(clip);
    }

	public static void playReaction(){
		// The int Range excludes its max, so any index 0..Count-1 can come up; an empty list
		// throws.
		playSound(inst.reactionSounds[Random.Range(0, inst.reactionSounds.Count)]);
	}

	public void playEffect(int n){
		if(n >= 0 && n < effectSounds.Count && effectSounds[n] != null)
			playSound(effectSounds[n]);
		else
			FunSDK.VPLog("No effect sound " + n);
	}

	// Called by name from iTween's onupdate while the music fades.
	void setVolume(float v){
		audio.volume = v;
	}

	public static void playTaunt(){
		playSound(inst.tauntSounds[Random.Range (0, inst.tauntSounds.Count)]);
	}
}
