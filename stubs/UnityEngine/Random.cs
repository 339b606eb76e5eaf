// Stand-in for the Unity engine's Random: int ranges exclude max, float ranges include it.
namespace UnityEngine
{
	public static class Random
	{
		static int _seed = System.Environment.TickCount;
		static System.Random rng = new System.Random(_seed);

		// Setting the seed restarts the sequence, so tests can repeat it.
		public static int seed
		{
			get { return _seed; }
			set { _seed = value; rng = new System.Random(value); }
		}

		public static float value { get { return rng.Next(0, 16777217) / 16777216f; } }

		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
