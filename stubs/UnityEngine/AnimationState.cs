// Stand-in for the Unity engine's AnimationState: the play position of one clip of an Animation.
// While playing, time runs with Time.time times speed (worked out when asked).
namespace UnityEngine
{
	public class AnimationState
	{
		public readonly AnimationClip clip;
		public string name;
		internal bool playing;
		float baseTime, stamp, _speed = 1f;

		public AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

		public float length { get { return clip.length; } }
		public bool enabled { get { return playing; } }

		public float time
		{
			get { return playing ? baseTime + (Time.time - stamp) * _speed : baseTime; }
			set { baseTime = value; stamp = Time.time; }
		}

		public float speed
		{
			get { return _speed; }
			set { time = time; _speed = value; }
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal void Play()
		{
			if (playing) return;
			stamp = Time.time;
			playing = true;
		}

		// Stopping rewinds, as in Unity.
		internal void Stop()
		{
			playing = false;
			baseTime = 0f;
		}
	}
}
