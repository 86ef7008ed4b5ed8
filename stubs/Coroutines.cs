// Stand-in written for this project for the engine's coroutines (Coroutine, WaitForSeconds): a routine
// resumes after null (next frame), a WaitForSeconds (scaled time), a nested IEnumerator or Coroutine.
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		Coroutine waitFor;
		double until;
		int frame;

		internal bool ready => (waitFor == null || waitFor.done) && Host.frame >= frame && Time.now >= until;

		internal void Step()
		{
			try { done = !routine.MoveNext(); }
			catch (Exception e) { Host.Errors.Add(e); Console.Error.WriteLine(e); done = true; }
			if (done) return;
			var y = routine.Current;
			frame = Host.frame + 1;
			until = y is WaitForSeconds w ? Time.now + w.seconds : 0;
			waitFor = y as Coroutine ?? (y is IEnumerator e2 ? owner.StartCoroutine(e2) : null);
		}
	}
}
