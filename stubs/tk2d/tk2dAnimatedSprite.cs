// Stand-in for 2D Toolkit's tk2dAnimatedSprite: plays clips of blank frames in the frame loop and
// reports when a non-looping clip's time has run.
using System.Collections.Generic;
using UnityEngine;

public class tk2dAnimatedSprite : tk2dSprite {
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

	// One clip library for all sprites, ids by order of registration. The host may register
	// clips; an unknown name gets a default clip of 10 frames at 30 fps, played once.
	public static readonly List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();

	public static int RegisterClip(string name, int frameCount, float fps, bool loop) {
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip(name, frameCount, fps, loop);
		int id = clips.FindIndex(c => c.name == name);
		if (id >= 0) clips[id] = clip; else { id = clips.Count; clips.Add(clip); }
		return id;
	}

	public static int GetClipIdByName(string name) {
		int id = clips.FindIndex(c => c.name == name);
		return id >= 0 ? id : RegisterClip(name, 10, 30, false);
	}

	public int clipId;
	public bool playAutomatically;
	[System.NonSerialized] public AnimationCompleteDelegate animationCompleteDelegate;
	public event AnimationCompleteDelegate animationCompleted;
	public event AnimationCompleteDelegate clipCompleted;

	bool playing;
	float clipTime;

	public bool Playing { get { return playing; } }

	// The object that plays clips from a frame (tk2d's animator); here the sprite itself.
	public tk2dAnimatedSprite spriteAnimator { get { return this; } }

	void Start() {
		if (playAutomatically && !playing) Play();
	}

	public void Play() { Play(clipId); }

	public void Play(string name) { Play(GetClipIdByName(name)); }

	public void Play(int id) { PlayFromFrame(id, 0); }

	public void PlayFromFrame(int id, int frame) {
		if (id < 0 || id >= clips.Count) id = GetClipIdByName("");
		clipId = id;
		tk2dSpriteAnimationClip clip = clips[id];
		clipTime = clip.fps > 0 ? frame / clip.fps : 0;
		playing = true;
	}

	public tk2dSpriteAnimationClip GetCurrentClip() {
		if (clipId < 0 || clipId >= clips.Count) clipId = GetClipIdByName("");
		return clips[clipId];
	}

	public int currentFrame {
		get {
			tk2dSpriteAnimationClip clip = GetCurrentClip();
			if (clip.frames.Length == 0) return 0;
			int f = (int)(clipTime * clip.fps);
			return clip.loop ? f % clip.frames.Length : Mathf.Min(f, clip.frames.Length - 1);
		}
	}

	public tk2dSpriteAnimationFrame GetCurrentFrame() {
		tk2dSpriteAnimationClip clip = GetCurrentClip();
		return clip.frames.Length > 0 ? clip.frames[currentFrame] : null;
	}

	void Update() {
		if (!playing) return;
		clipTime += Time.deltaTime;
		tk2dSpriteAnimationClip clip = GetCurrentClip();
		if (clip.loop || clipTime < clip.duration) return;
		// Stop before the callbacks, which may start the next clip.
		playing = false;
		int id = clipId;
		if (animationCompleteDelegate != null) animationCompleteDelegate(this, id);
		if (animationCompleted != null) animationCompleted(this, id);
		if (clipCompleted != null) clipCompleted(this, id);
	}
}
