// Stand-in for the Unity engine's WaitForSeconds: a coroutine resumes once Time.time has moved on that far.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
