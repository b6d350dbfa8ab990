// Stand-in for the Unity engine: vectors, rotations, colours, maths, random numbers and time.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		N.Quaternion Num => new N.Quaternion(x, y, z, w);
		static Quaternion Of(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		static N.Quaternion Axis(N.Vector3 axis, float degrees) => N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		// Turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Of(Axis(N.Vector3.UnitY, y) * Axis(N.Vector3.UnitX, x) * Axis(N.Vector3.UnitZ, z));
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public Vector3 eulerAngles => new Vector3(
			Degrees(System.MathF.Asin(System.Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
			Degrees(System.MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Degrees(System.MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
		static float Degrees(float radians) { float d = radians * Mathf.Rad2Deg % 360; return d < 0 ? d + 360 : d; }

		public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.Num * b.Num);
		public static Quaternion Inverse(Quaternion q) => Of(N.Quaternion.Inverse(q.Num));
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => Of(N.Quaternion.Lerp(a.Num, b.Num, Mathf.Clamp01(t)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Of(N.Quaternion.Slerp(a.Num, b.Num, Mathf.Clamp01(t)));
		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = System.Math.Min(System.Math.Abs(N.Quaternion.Dot(a.Num, b.Num)), 1f);
			return dot > 0.999999f ? 0 : System.MathF.Acos(dot) * 2 * Mathf.Rad2Deg;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Mathf
	{
		public const float PI = System.MathF.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;
		public static float Abs(float f) => System.Math.Abs(f);
		public static float Sin(float f) => System.MathF.Sin(f);
		public static float Cos(float f) => System.MathF.Cos(f);
		public static float Atan2(float y, float x) => System.MathF.Atan2(y, x);
		public static float Sqrt(float f) => System.MathF.Sqrt(f);
		public static float Pow(float f, float p) => System.MathF.Pow(f, p);
		public static float Round(float f) => System.MathF.Round(f);
		public static int RoundToInt(float f) => (int)System.MathF.Round(f);
		public static float Clamp01(float t) => System.Math.Clamp(t, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) => generator = new System.Random(seed);
		// Both ends can come out.
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		// The top is left out.
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}
}
