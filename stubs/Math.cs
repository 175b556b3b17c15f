// Stand-in for the Unity engine's math types (not Unity itself), done with System.Numerics.
// Quaternion.eulerAngles reads degrees 0-360 applied z, then x, then y, as Unity's do.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return ((N.Vector3)this).Length(); } }

		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return N.Vector3.Add(a, b); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return N.Vector3.Subtract(a, b); }
		public static Vector3 operator *(Vector3 a, float d) { return N.Vector3.Multiply(a, d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a, b); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			float length = way.magnitude;
			return length <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / length);
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public Vector3 eulerAngles
		{
			get
			{
				float r12 = 2 * (q.Y * q.Z - q.W * q.X);
				float x = (float)Math.Asin(Math.Clamp(-r12, -1, 1));
				float y = (float)Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = (float)Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float radians)
		{
			float d = radians * 180 / (float)Math.PI;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return N.Vector3.Transform(v, r.q); }

		public static Quaternion Inverse(Quaternion r) { return new Quaternion(N.Quaternion.Inverse(r.q)); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * (float)Math.PI / 180));
		}

		/// <summary>z toward forward, y as near world up as it can be.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 z = N.Vector3.Normalize(forward);
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.Length() > 0 ? N.Vector3.Normalize(x) : N.Vector3.UnitX;
			N.Vector3 y = N.Vector3.Cross(z, x);
			var m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
		}
	}

	/// <summary>Unity's column-vector matrix, kept as its transpose in System.Numerics' row-vector form.</summary>
	public struct Matrix4x4
	{
		internal N.Matrix4x4 m;

		Matrix4x4(N.Matrix4x4 m) { this.m = m; }

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4(N.Matrix4x4.CreateScale(scale) * N.Matrix4x4.CreateFromQuaternion(rotation.q) * N.Matrix4x4.CreateTranslation(position));
		}

		public Matrix4x4 inverse { get { N.Matrix4x4 r; N.Matrix4x4.Invert(m, out r); return new Matrix4x4(r); } }

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) { return new Matrix4x4(b.m * a.m); }

		public Vector3 MultiplyPoint(Vector3 point) { return N.Vector3.Transform(point, m); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = N.Vector3.Normalize(direction); }
	}

	/// <summary>
	/// Range(float, float) yields only 1000001 evenly spaced values between min and max, unlike
	/// Unity, whose result is any float in that range.
	/// </summary>
	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * generator.Next(0, 1000001) / 1000000f; }
	}
}
