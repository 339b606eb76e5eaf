// Stand-in for the Unity engine's AudioSource: remembers what plays, since when and at what volume.
// A clip plays for its length (a looping one until Stop); Time.time is the clock.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		// Every clip started here, in order (Play and PlayOneShot).
		[NonSerialized] public List<AudioClip> history = new List<AudioClip>();
		[NonSerialized] bool playing;
		[NonSerialized] float started;
		[NonSerialized] List<AudioClip> oneShots = new List<AudioClip>();
		[NonSerialized] List<float> oneShotStarts = new List<float>();

		void Awake() { if (playOnAwake && clip != null) Play(); }

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - started < clip.length); } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			started = Time.time;
			history.Add(clip);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			oneShots.Add(clip);
			oneShotStarts.Add(Time.time);
			history.Add(clip);
		}

		// The clips sounding now: the source's clip and the one-shots whose length has not run.
		public List<AudioClip> playingClips
		{
			get
			{
				for (int i = oneShots.Count - 1; i >= 0; i--)
					if (Time.time - oneShotStarts[i] >= oneShots[i].length) { oneShots.RemoveAt(i); oneShotStarts.RemoveAt(i); }
				List<AudioClip> all = new List<AudioClip>(oneShots);
				if (isPlaying) all.Insert(0, clip);
				return all;
			}
		}
	}
}
