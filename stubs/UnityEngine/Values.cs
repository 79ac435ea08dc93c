/*
 * Stand-in for the Unity engine: vectors, colours, random numbers, time and the coroutine wait.
 */
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = (float)Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		/// <summary>
		/// Left at its default with all four parts zero, unlike Unity, whose identity has w equal
		/// to 1.
		/// </summary>
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static bool operator == (Color lhs, Color rhs) {
			// Exact comparison in this stub, while Unity's Color == allows a tiny tolerance.
			return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
		}

		public static bool operator != (Color lhs, Color rhs) {
			return !(lhs == rhs);
		}

		public override bool Equals (object other) {
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode () {
			return (r, g, b, a).GetHashCode();
		}

		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		internal static float time;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape }
}
