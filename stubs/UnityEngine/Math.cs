// Stand-in for the Unity engine, not Unity's code: vectors, rotations and the small maths the game's
// scripts use. Rotations are System.Numerics quaternions, whose conventions match Unity's.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Quaternion
	{
		Numerics.Quaternion q;
		const float Deg2Rad = MathF.PI / 180;

		public static Quaternion identity { get { return new Quaternion { q = Numerics.Quaternion.Identity }; } }

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad) };
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion { q = Numerics.Quaternion.Inverse(rotation.q) };
		}

		/// <summary>
		/// Faces forward with the world's up kept up; a zero direction gives identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if(forward.magnitude == 0)
				return identity;
			return Euler(-MathF.Asin(forward.y / forward.magnitude) / Deg2Rad, MathF.Atan2(forward.x, forward.z) / Deg2Rad, 0);
		}

		/// <summary>
		/// a * b turns by b first, then by a.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion { q = a.q * b.q };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color green { get { return new Color { g = 1, a = 1 }; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return MathF.Abs(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		/// <summary>
		/// Eases current toward target as a critically damped spring that settles in about
		/// smoothTime; the speed is carried between calls.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2f / MathF.Max(smoothTime, 0.0001f);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			float decay = MathF.Exp(-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's length in scaled time.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1f;
	}
}
