// Stand-in for Unity (the engine cannot run here): the math types, Time and Random that the scripts
// use. System.Numerics does the vector and quaternion arithmetic; Euler angles are Unity's: z, then x,
// then y, in degrees, read back in [0, 360).
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new N.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => n.Length();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.n / d);
		public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a.n, b.n);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(N.Vector3.Cross(a.n, b.n));
	}

	public struct Quaternion {
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = N.Quaternion.Normalize(q); }

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		internal Quaternion inverse => new Quaternion(N.Quaternion.Inverse(q));

		public static Quaternion AngleAxis(float angle, Vector3 axis) =>
			new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.magnitude > 0 ? N.Vector3.Normalize(axis.n) : axis.n, angle * MathF.PI / 180));
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, r.q));

		public Vector3 eulerAngles {
			get {
				float x = q.X, y = q.Y, z = q.Z, w = q.W;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
					Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}
		static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		// Takes the shorter way round.
		public static float LerpAngle(float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Sin(float f) => MathF.Sin(f);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
		/// <summary>
		/// The result stays below max here, since NextDouble never returns 1; Unity's float Range
		/// can return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 with no setter here; in Unity 0.02 is only the default, and scripts may
		/// change it.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
	}
}
