// A stand-in for the Unity engine, which cannot run here: its vectors, rotations, rects,
// matrices and random numbers, with only the members that the scripts, the example and the tests call.
using System;

namespace UnityEngine {

	public record struct Vector2(float x, float y) {
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y; } }

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public override string ToString() {
			return $"({x:F2}, {y:F2})";
		}
	}

	public record struct Vector3(float x, float y, float z) {
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString() {
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Turns by z degrees about Z, then x about X, then y about Y, as Unity does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			return About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);
		}

		static Quaternion About(float ax, float ay, float az, float degrees) {
			float half = degrees * MathF.PI / 360f;
			float sin = MathF.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>
		/// Blends along the shorter way round and scales the result back to unit length.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			var r = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float length = MathF.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion(r.x / length, r.y / length, r.z / length, r.w / length);
		}
	}

	public record struct Rect(float x, float y, float width, float height) {
		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Matrix4x4 {
		// Row by row: element (row, column) is m[row * 4 + column].
		float[] m;

		public static Matrix4x4 zero { get { return new Matrix4x4 { m = new float[16] }; } }

		public static Matrix4x4 identity {
			get {
				var r = zero;
				r.m[0] = r.m[5] = r.m[10] = r.m[15] = 1;
				return r;
			}
		}

		/// <summary>
		/// Gauss-Jordan elimination; a matrix that has no inverse gives zero, as in Unity.
		/// </summary>
		public Matrix4x4 inverse {
			get {
				var a = (float[])m.Clone();
				var r = identity;
				for (int c = 0; c < 4; c++) {
					int pivot = c;
					for (int i = c + 1; i < 4; i++) {
						if (Math.Abs(a[i * 4 + c]) > Math.Abs(a[pivot * 4 + c])) pivot = i;
					}
					if (a[pivot * 4 + c] == 0) return zero;
					for (int j = 0; j < 4; j++) {
						(a[c * 4 + j], a[pivot * 4 + j]) = (a[pivot * 4 + j], a[c * 4 + j]);
						(r.m[c * 4 + j], r.m[pivot * 4 + j]) = (r.m[pivot * 4 + j], r.m[c * 4 + j]);
					}
					float d = a[c * 4 + c];
					for (int j = 0; j < 4; j++) {
						a[c * 4 + j] /= d;
						r.m[c * 4 + j] /= d;
					}
					for (int i = 0; i < 4; i++) {
						float f = a[i * 4 + c];
						if (i == c || f == 0) continue;
						for (int j = 0; j < 4; j++) {
							a[i * 4 + j] -= f * a[c * 4 + j];
							r.m[i * 4 + j] -= f * r.m[c * 4 + j];
						}
					}
				}
				return r;
			}
		}

		public Vector3 MultiplyPoint3x4(Vector3 p) {
			return new Vector3(
				m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3],
				m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7],
				m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]);
		}

		public static bool operator ==(Matrix4x4 a, Matrix4x4 b) {
			return a.m.AsSpan().SequenceEqual(b.m);
		}

		public static bool operator !=(Matrix4x4 a, Matrix4x4 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Matrix4x4 b && this == b;
		}

		public override int GetHashCode() {
			return m[0].GetHashCode();
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Round(float f) {
			return MathF.Round(f);
		}

		/// <summary>
		/// Moves current toward target as a critically damped spring that settles in about
		/// smoothTime; current is held at most maxSpeed * smoothTime from the point it pulls to.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime) {
			float omega = 2f / Math.Max(smoothTime, 0.0001f);
			float limit = maxSpeed * smoothTime;
			float offset = Math.Clamp(current - target, -limit, limit);
			float anchor = current - offset;
			float decay = MathF.Exp(-omega * deltaTime);
			float drift = (currentVelocity + omega * offset) * deltaTime;
			currentVelocity = (currentVelocity - omega * drift) * decay;
			return anchor + (offset + drift) * decay;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int minInclusive, int maxExclusive) {
			return generator.Next(minInclusive, maxExclusive);
		}
	}
}
