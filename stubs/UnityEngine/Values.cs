// Stand-in for the Unity engine (UnityEngine): the value types and maths that src/ calls.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Rotations are only drawn; the identity is all that src/ asks for.
	public struct Quaternion
	{
		public float w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1 }; }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t) { a = from.a + (to.a - from.a) * t };
		}

		public static bool operator ==(Color x, Color y)
		{
			// Compares each channel exactly, unlike Unity, whose == treats colours that differ by
			// a tiny amount as equal.
			return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		}

		public static bool operator !=(Color x, Color y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(r, g, b, a);
		}

		public override string ToString()
		{
			// Prints r, g and b with two decimals and leaves out alpha, unlike Unity, which prints
			// RGBA with three decimals.
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", r, g, b);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;
	}

	/// <summary>
	/// An axis-aligned box. Its edges are outside it, so an empty box holds nothing.
	/// </summary>
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Contains(Vector3 point)
		{
			return Math.Abs(point.x - center.x) * 2 < size.x && Math.Abs(point.y - center.y) * 2 < size.y && Math.Abs(point.z - center.z) * 2 < size.z;
		}

		public bool Intersects(Bounds other)
		{
			// Boxes that only touch do not intersect here, unlike Unity, where touching edges
			// count.
			return Math.Abs(other.center.x - center.x) * 2 < size.x + other.size.x
				&& Math.Abs(other.center.y - center.y) * 2 < size.y + other.size.y
				&& Math.Abs(other.center.z - center.z) * 2 < size.z + other.size.z;
		}
	}

	public static class Mathf
	{
		public static float Abs(float value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max is never returned, unlike Unity's float Range,
			// which can return max.
			return min + (float)source.NextDouble() * (max - min);
		}

		/// <summary>The maximum is excluded, as in Unity.</summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		/// <summary>
		/// Cubic Hermite between the two keys around time; before the first key and after the last
		/// the curve holds that key's value.
		/// </summary>
		public float Evaluate(float time)
		{
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				Keyframe a = keys[i - 1], b = keys[i];
				if (time > b.time)
					continue;
				float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
					+ (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
