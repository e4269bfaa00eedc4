// Stand-in for the Unity engine: not Unity, only the behaviours and coroutines that the game's scripts use.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Component {

		internal bool started;

		// Finds the IEnumerator method of that name, private ones too, and runs it at once up to its first yield
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A name with no such method throws here, whereas Unity logs an error and starts
			// nothing.
			Coroutine coroutine = new Coroutine(this, (IEnumerator)method.Invoke(this, null));
			coroutine.Step();
			Scene.coroutines.Add(coroutine);
			return coroutine;
		}

		internal override Component Clone(GameObject owner) {
			MonoBehaviour clone = (MonoBehaviour)base.Clone(owner);
			clone.started = false;
			return clone;
		}
	}

	public sealed class Coroutine {

		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;

		internal bool done;
		internal int resumeFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		// Runs to the next yield: null resumes on the next frame, WaitForSeconds once that much game time has passed
		internal void Step() {
			try {
				done = !routine.MoveNext();
			} catch (Exception e) {
				Scene.Report(e);
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			int frames = wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001);
			resumeFrame = Scene.frame + Math.Max(1, frames);
		}
	}

	public sealed class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
