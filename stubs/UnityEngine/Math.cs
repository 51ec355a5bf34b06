// Stand-ins for UnityEngine.Vector3 and UnityEngine.Quaternion, the engine's math types.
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

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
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

		public override string ToString()
		{
			// Unity rounds each part to a fixed count of decimals here; this stub prints the full
			// float value.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// Holds a System.Numerics.Quaternion; Euler applies Z, then X, then Y, in degrees.
	/// </summary>
	public struct Quaternion
	{
		Numerics.Quaternion value;

		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180;
			return new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
		}

		internal Quaternion Inverse()
		{
			return new Quaternion { value = Numerics.Quaternion.Inverse(value) };
		}

		/// <summary>
		/// The angles that Euler takes, each from 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				Numerics.Quaternion q = value;
				float x = MathF.Asin(Math.Clamp(-2 * (q.Y * q.Z - q.W * q.X), -1, 1));
				float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float radians)
		{
			float degrees = radians * 180 / MathF.PI;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion { value = a.value * b.value };
		}

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), a.value);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}
}
