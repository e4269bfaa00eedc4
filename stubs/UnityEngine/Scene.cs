// Stand-in for the Unity engine: not Unity, only the frame loop that the host runs, and the time, input and log that the game's scripts read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The one scene and the frame loop that the host drives
	public static class Scene {

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame;

		public static void LoadEmpty() {
			objects.Clear();
			destroying.Clear();
			coroutines.Clear();
			Input.held.Clear();
			frame = 0;
		}

		// An object outside the scene, to instantiate from: Find doesn't return it and it never runs
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		public static void Run(int frames) {
			for (int i = 0; i < frames; i++) {
				frame++;
				foreach (MonoBehaviour behaviour in Behaviours()) {
					if (!behaviour.started) {
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				}
				foreach (MonoBehaviour behaviour in Behaviours()) {
					if (behaviour.started) {
						Send(behaviour, "Update");
					}
				}
				foreach (Coroutine coroutine in coroutines.ToList()) {
					if (coroutine.owner.gameObject.destroyed) {
						coroutine.done = true;
					} else if (!coroutine.done && coroutine.resumeFrame <= frame) {
						coroutine.Step();
					}
				}
				coroutines.RemoveAll(c => c.done);
				CheckTriggers();
				foreach (GameObject o in destroying) {
					o.destroyed = true;
					objects.Remove(o);
				}
				destroying.Clear();
				Input.held.Clear();
			}
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// A collider that moved or was just made, and comes to stand on another's cell, tells its own behaviours
		static void CheckTriggers() {
			List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			foreach (Collider moved in colliders) {
				Vector3 now = moved.transform.position;
				Vector3? before = moved.lastPosition;
				if (before.HasValue && before.Value.Equals(now)) {
					continue;
				}
				foreach (Collider other in colliders) {
					Vector3 there = other.transform.position;
					if (other != moved && SameCell(now, there) && !(before.HasValue && SameCell(before.Value, there))) {
						foreach (MonoBehaviour behaviour in moved.gameObject.components.OfType<MonoBehaviour>()) {
							Send(behaviour, "OnTriggerEnter", other);
						}
					}
				}
			}
			foreach (Collider collider in colliders) {
				collider.lastPosition = collider.transform.position;
			}
		}

		static bool SameCell(Vector3 a, Vector3 b) {
			return Math.Abs(a.x - b.x) < 5 && Math.Abs(a.z - b.z) < 5;
		}

		// An exception ends only the call it was thrown in
		static void Send(MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(behaviour, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		internal static void Report(Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time {

		public static float deltaTime {
			get { return 1f / 60; }
		}
	}

	// Buttons and axes share one list of names, as in Unity's input manager
	public static class Input {

		internal static Dictionary<string, float> held = new Dictionary<string, float>();

		// Held for the next frame only: a button with 1, an axis with its value
		public static void Hold(string name, float value = 1) {
			held[name] = value;
		}

		public static bool GetButton(string buttonName) {
			return held.ContainsKey(buttonName);
		}

		// A hold lasts one frame, so it is always that frame's press
		public static bool GetButtonDown(string buttonName) {
			return held.ContainsKey(buttonName);
		}

		public static float GetAxisRaw(string axisName) {
			float value;
			held.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Debug {

		// One line on standard output
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class MissingReferenceException : Exception {

		public MissingReferenceException(string message) : base(message) {
		}
	}
}
