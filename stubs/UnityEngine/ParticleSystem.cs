// Stand-in for the Unity engine's ParticleSystem: keeps its settings and whether it plays
// (no particles are made).
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public bool loop = true;
		public bool playOnAwake = true;
		[NonSerialized] public float time;
		[NonSerialized] bool playing;

		void Awake() { if (playOnAwake) Play(); }

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		// Restarts the system, runs it t seconds and pauses it, as Unity's Simulate(t) does.
		public void Simulate(float t)
		{
			time = t;
			playing = false;
		}
	}
}
