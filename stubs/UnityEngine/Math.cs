// Stand-in for the engine: the value types (vectors, rotations, colours, rects, rays) and the
// maths helpers that the scripts use. System.Numerics does the sums.
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>
	/// Works out vectors, rotations, colours, rects and rays for the scripts, with the same results
	/// as the engine's value types except where noted below. Vector and colour equality allow a
	/// tolerance of 1e-5. Quaternion products, slerps and cross products are computed as
	/// System.Numerics values and copied back field by field.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		// Equal within 1e-5, as the engine compares vectors.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => From(N.Vector3.Cross(a.Num, b.Num));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		// The direction turns spherically and the length changes linearly.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			float la = a.magnitude, lb = b.magnitude;
			if (la < 1e-5f || lb < 1e-5f) {
				return Lerp(a, b, t);
			}
			Vector3 da = a / la, db = b / lb;
			float cos = System.Math.Clamp(Dot(da, db), -1f, 1f);
			Vector3 side = (db - da * cos).normalized;
			if (side == zero) {
				// Opposite directions: any perpendicular will do.
				side = Cross(da, System.Math.Abs(da.x) < 0.9f ? new Vector3(1, 0, 0) : up).normalized;
			}
			float angle = (float)System.Math.Acos(cos) * t;
			return (da * (float)System.Math.Cos(angle) + side * (float)System.Math.Sin(angle)) * (la + (lb - la) * t);
		}

		internal N.Vector3 Num => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		internal bool HasNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// The engine's order: about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, N.Vector3.UnitY) * AngleAxis(x, N.Vector3.UnitX) * AngleAxis(z, N.Vector3.UnitZ);

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Num * b.Num);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.Num, q.Num));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(N.Quaternion.Normalize(N.Quaternion.Slerp(a.Num, b.Num, Mathf.Clamp01(t))));

		// Forward along forward, up as near to up as it can be.
		public static Quaternion LookRotation(Vector3 forward, Vector3 up) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r == Vector3.zero) {
				r = Vector3.Cross(System.Math.Abs(f.y) < 0.9f ? Vector3.up : new Vector3(1, 0, 0), f).normalized;
			}
			Vector3 u = Vector3.Cross(f, r);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
		}

		// Angles in 0..360 that rebuild this rotation through Euler.
		public Vector3 eulerAngles {
			get {
				double qx = x, qy = y, qz = z, qw = w;
				double m12 = 2 * (qy * qz - qx * qw), m02 = 2 * (qx * qz + qy * qw), m22 = 1 - 2 * (qx * qx + qy * qy);
				double m10 = 2 * (qx * qy + qz * qw), m11 = 1 - 2 * (qx * qx + qz * qz), m00 = 1 - 2 * (qy * qy + qz * qz), m20 = 2 * (qx * qz - qy * qw);
				double ex = System.Math.Atan2(-m12, System.Math.Sqrt(m10 * m10 + m11 * m11)), ey, ez;
				if (System.Math.Abs(m12) < 0.999999) {
					ey = System.Math.Atan2(m02, m22);
					ez = System.Math.Atan2(m10, m11);
				} else {
					ey = System.Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians) {
			float d = (float)((radians * 180 / System.Math.PI + 360) % 360);
			return d < 360 ? d : 0;
		}

		static Quaternion AngleAxis(float degrees, N.Vector3 axis) => From(N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.PI / 180));
		internal N.Quaternion Num => new N.Quaternion(x, y, z, w);
		internal static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		internal bool HasNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z) || float.IsNaN(w);
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color green => new Color(0, 1, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		/// <summary>
		/// Here each channel may differ by up to 1e-5 on its own, whereas Unity compares the
		/// colours as four-component vectors and needs their whole distance under 1e-5.
		/// </summary>
		public static bool operator ==(Color p, Color q) =>
			System.Math.Abs(p.r - q.r) < 1e-5f && System.Math.Abs(p.g - q.g) < 1e-5f && System.Math.Abs(p.b - q.b) < 1e-5f && System.Math.Abs(p.a - q.a) < 1e-5f;
		public static bool operator !=(Color p, Color q) => !(p == q);
		public override bool Equals(object o) => o is Color c && this == c;
		public override int GetHashCode() => (r, g, b, a).GetHashCode();
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		// A negative width or height reaches back from x or y.
		internal bool Holds(float px, float py) =>
			px >= System.Math.Min(x, x + width) && px <= System.Math.Max(x, x + width) && py >= System.Math.Min(y, y + height) && py <= System.Math.Max(y, y + height);
		/// <summary>
		/// This stub prints the four bare numbers, whereas Unity prints labelled fields with two
		/// decimals, as in (x:1.00, y:2.00, width:3.00, height:4.00).
		/// </summary>
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
		public static float Sin(float f) => (float)System.Math.Sin(f);
		public static float Cos(float f) => (float)System.Math.Cos(f);
		// Halves go to the even neighbour, as the engine rounds.
		public static float Round(float f) => (float)System.Math.Round(f);
		public static float Clamp01(float f) => System.Math.Clamp(f, 0f, 1f);
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		// Both ends can come.
		public static float Range(float min, float max) => min + source.Next(0, (1 << 24) + 1) / (float)(1 << 24) * (max - min);
		public static int Range(int min, int max) => source.Next(min, max);
	}
}
