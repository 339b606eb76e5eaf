// Stand-in for the Unity engine's Animation: plays named clips (keeps their states; nothing moves).
// With playAutomatically the default clip starts before the first Update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically = true;
		[NonSerialized] Dictionary<string, AnimationState> states;

		void Start() { if (playAutomatically && clip != null && !isPlaying) Play(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			clips.Add(clip);
			if (states != null) states[newName] = new AnimationState(clip, newName);
		}

		// The state of the clip of that name, null when there is none.
		public AnimationState this[string name]
		{
			get
			{
				if (states == null) states = new Dictionary<string, AnimationState>();
				AnimationState s;
				if (states.TryGetValue(name, out s)) return s;
				AnimationClip c = clip != null && clip.name == name ? clip : clips.Find(x => x != null && x.name == name);
				if (c == null) return null;
				return states[name] = new AnimationState(c, name);
			}
		}

		public bool isPlaying { get { return states != null && states.Values.Any(s => s.playing); } }

		public bool Play() { return clip != null && Play(clip.name); }

		// Plays the named clip and stops the others.
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states.Values) if (o != s) o.Stop();
			s.Play();
			return true;
		}

		public void Stop() { if (states != null) foreach (AnimationState s in states.Values) s.Stop(); }
	}
}
