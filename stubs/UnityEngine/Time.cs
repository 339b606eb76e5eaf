// Stand-in for the Unity engine's Time: clock of the frame loop, which advances by a fixed step (Player.FrameTime).
namespace UnityEngine
{
	public class Time
	{
		static float _timeScale = 1f;

		public static float timeScale { get { return _timeScale; } set { _timeScale = value; } }
		public static float deltaTime { get { return Player.FrameTime * _timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)Player.now; } }
		public static float timeSinceLevelLoad { get { return (float)(Player.now - Player.levelStart); } }
		public static int frameCount { get { return Player.frame; } }
	}
}
