// Stand-in for the Unity engine: vectors, rotations and random numbers.
using System;

namespace UnityEngine
{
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized
		{
			get
			{
				float length = magnitude;
				return length > 1e-5f ? this * (1f / length) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>From a towards b by t, with t held to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return a + (b - a) * t;
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns of z, then x, then y degrees about the fixed axes.</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return Axis(euler.y, 0, 1, 0) * Axis(euler.x, 1, 0, 0) * Axis(euler.z, 0, 0, 1);
		}

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do
				{
					point = new Vector3(Next(), Next(), Next());
				} while (point.magnitude > 1f);
				return point;
			}
		}

		static float Next()
		{
			return (float)(generator.NextDouble() * 2.0 - 1.0);
		}
	}
}
