// Stand-in for the Unity engine's Coroutine: a running IEnumerator of a MonoBehaviour, stepped by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until;
		internal int frame, endFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			this.owner = owner;
			this.routine = routine;
			this.method = method;
			stack.Push(routine);
		}

		// Runs to the next yield; a yielded IEnumerator runs nested, its caller continues when it ends.
		internal void Step()
		{
			frame = Time.frameCount;
			wait = null;
			while (!done) {
				if (stack.Count == 0) { done = true; break; }
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Console.WriteLine(ex); done = true; break; }
				if (!more) { stack.Pop(); continue; }
				if (e.Current is IEnumerator) { stack.Push((IEnumerator)e.Current); continue; }
				wait = e.Current;
				if (wait is WaitForSeconds) until = Player.now + ((WaitForSeconds)wait).seconds - 1e-4;
				return;
			}
			Player.routines.Remove(this);
			// A routine waiting on this one goes on at once, as in Unity.
			foreach (Coroutine w in Player.routines.ToArray())
				if (w.wait == this && !w.done && w.owner.gameObject.activeInHierarchy) w.Step();
		}

		// Whether it may go on in the update part of the frame (after Update).
		internal bool Ready()
		{
			if (frame >= Time.frameCount || wait is WaitForEndOfFrame) return false;
			if (wait is WaitForSeconds) return Player.now >= until;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			return true;
		}
	}
}
