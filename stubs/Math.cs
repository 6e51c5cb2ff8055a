// Stand-in for the Unity engine's maths (UnityEngine): vectors, angles and the few functions the scripts call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { var l = (float)Math.Sqrt(x * x + y * y + z * z); return l > 0 ? this * (1 / l) : this; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	// Held as Euler angles in degrees.
	public struct Quaternion {
		internal Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		// Eases current toward target as a critically damped spring that settles in about smoothTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			// Unlike Unity's SmoothDamp, which clamps smoothTime to a small minimum and stops the
			// result from passing target, this stub does neither, so a zero smoothTime divides by
			// zero.
			var omega = 2 / smoothTime;
			var x = omega * Time.deltaTime;
			var decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			var change = current - target;
			var temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random {
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) { return rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}
