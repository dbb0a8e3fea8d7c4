// Stand-in for the engine's value types, math, random numbers and time: only what the scripts call.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return System.MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public static class Mathf {
		// t is clamped to 0..1.
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
		}

		public static float Abs (float f) { return System.MathF.Abs(f); }
		public static float Sin (float f) { return System.MathF.Sin(f); }
		public static float Floor (float f) { return System.MathF.Floor(f); }
		public static float Min (float a, float b) { return System.MathF.Min(a, b); }
	}

	public static class Random {
		/// <summary>
		/// Values come from NextDouble, which stays below 1, so value never reaches 1.0 in this
		/// stub, unlike Unity, whose Random.value range includes 1.
		/// </summary>
		static System.Random source = new System.Random();

		// A new float in 0..1 at each read.
		public static float value { get { return (float)source.NextDouble(); } }
	}

	// Advanced by Engine.Step.
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
