// Stand-in for the Unity engine: not Unity, only the values and maths that the game's scripts call.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
	}

	// Holds the angles it was made from; nothing here turns with it
	public struct Quaternion {

		public readonly Vector3 eulerAngles;

		Quaternion(Vector3 eulerAngles) {
			this.eulerAngles = eulerAngles;
		}

		public static Quaternion identity {
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion(new Vector3(x, y, z));
		}
	}

	public static class Mathf {

		// t is clamped to 0..1
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {

		static System.Random generator = new System.Random();

		// The maximum is excluded
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}
}
