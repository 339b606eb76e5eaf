// Stand-in for the Unity engine's MonoBehaviour: a script component with coroutines and Invoke.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Runs the routine to its first yield now; the frame loop goes on with it.
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Player.FindMethod(GetType(), methodName, value);
			object r = m == null ? null : Player.Invoke(this, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			return r is IEnumerator ? Begin((IEnumerator)r, methodName) : null;
		}

		/// <summary>
		/// This stub never checks whether the object is active, while Unity logs an error and
		/// starts nothing on an inactive object.
		/// </summary>
		Coroutine Begin(IEnumerator routine, string method)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine(this, routine, method);
			Player.routines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(Coroutine routine) { Stop(co => co == routine); }
		public void StopCoroutine(IEnumerator routine) { Stop(co => co.routine == routine); }
		public void StopCoroutine(string methodName) { Stop(co => co.method == methodName); }
		public void StopAllCoroutines() { Stop(co => true); }

		void Stop(System.Predicate<Coroutine> match)
		{
			foreach (Coroutine co in Player.routines.ToArray())
				if (ReferenceEquals(co.owner, this) && match(co)) { co.done = true; Player.routines.Remove(co); }
		}

		/// <summary>
		/// Invoke runs as a coroutine in this stub, so StopAllCoroutines cancels it too; in Unity
		/// it needs CancelInvoke.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			MethodInfo m = Player.FindMethod(GetType(), methodName, null);
			if (m != null) Player.Invoke(this, m, null);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
