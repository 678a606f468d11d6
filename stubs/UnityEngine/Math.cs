// Plain stand-in for the game engine's math types (vectors, quaternions, colours, bounds, rays, Mathf, Random); not the engine itself.
using System;
using System.Globalization;

namespace UnityEngine {

public struct Vector3 {
	public const float kEpsilon = 1E-05f;
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }

	public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
	public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
	public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
	public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
	public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
	public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
	public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
	public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

	public float this[int index] {
		get {
			switch (index) {
			case 0: return x;
			case 1: return y;
			case 2: return z;
			default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
			}
		}
		set {
			switch (index) {
			case 0: x = value; break;
			case 1: y = value; break;
			case 2: z = value; break;
			default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
			}
		}
	}

	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	public Vector3 normalized { get { return Normalize(this); } }
	public void Normalize() { this = Normalize(this); }

	public static Vector3 Normalize(Vector3 value) {
		float mag = Magnitude(value);
		return mag > kEpsilon ? value / mag : zero;
	}

	public static float Magnitude(Vector3 a) { return a.magnitude; }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp01(t);
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static float Angle(Vector3 from, Vector3 to) {
		double denominator = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
		if (denominator < 1E-15) return 0f;
		double dot = Math.Max(-1.0, Math.Min(1.0, Dot(from, to) / denominator));
		return (float)(Math.Acos(dot) * Mathf.Rad2Deg);
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

	public override bool Equals(object other) {
		if (!(other is Vector3)) return false;
		Vector3 v = (Vector3)other;
		return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
	}

	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static Vector2 one { get { return new Vector2(1f, 1f); } }

	public float sqrMagnitude { get { return x * x + y * y; } }

	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
	public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

	public override bool Equals(object other) {
		if (!(other is Vector2)) return false;
		Vector2 v = (Vector2)other;
		return x.Equals(v.x) && y.Equals(v.y);
	}

	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	}

	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	public Vector3 eulerAngles {
		get {
			// Rotation matrix entries of the Y * X * Z order.
			double m02 = 2.0 * (x * z + w * y), m22 = 1.0 - 2.0 * (x * x + y * y);
			double m10 = 2.0 * (x * y + w * z), m11 = 1.0 - 2.0 * (x * x + z * z);
			double m12 = 2.0 * (y * z - w * x), m00 = 1.0 - 2.0 * (y * y + z * z), m20 = 2.0 * (x * z - w * y);
			double ex, ey, ez;
			if (Math.Abs(m12) < 0.999999) {
				ex = Math.Asin(-m12);
				ey = Math.Atan2(m02, m22);
				ez = Math.Atan2(m10, m11);
			} else {
				ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
				ey = Math.Atan2(-m20, m00);
				ez = 0.0;
			}
			return new Vector3(NormalizeAngle(ex), NormalizeAngle(ey), NormalizeAngle(ez));
		}
		set { this = Euler(value); }
	}

	static float NormalizeAngle(double radians) {
		double degrees = radians * (180.0 / Math.PI) % 360.0;
		if (degrees <= 0) degrees += 360.0;
		float result = (float)degrees;
		return result >= 360f ? 0f : result;
	}

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized;
		if (n.sqrMagnitude == 0f) return identity;
		double half = angle * Mathf.Deg2Rad * 0.5;
		float s = (float)Math.Sin(half);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
	}

	public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

	/// <summary>
	/// A zero forward vector silently gives identity in this stub, while Unity also logs a "Look
	/// rotation viewing vector is zero" message before returning identity.
	/// </summary>
	public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
		Vector3 f = forward.normalized;
		if (f.sqrMagnitude == 0f) return identity;
		Vector3 r = Vector3.Cross(upwards, f);
		if (r.sqrMagnitude < 1E-12f) return FromToRotation(Vector3.forward, f);
		r.Normalize();
		Vector3 u = Vector3.Cross(f, r);
		// Matrix with columns r, u, f to quaternion.
		float trace = r.x + u.y + f.z;
		Quaternion q;
		if (trace > 0f) {
			float s = (float)Math.Sqrt(trace + 1f) * 2f;
			q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
		} else if (r.x > u.y && r.x > f.z) {
			float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
			q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		} else if (u.y > f.z) {
			float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
			q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
		} else {
			float s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
		}
		return Normalize(q);
	}

	public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
		Vector3 from = fromDirection.normalized, to = toDirection.normalized;
		if (from.sqrMagnitude == 0f || to.sqrMagnitude == 0f) return identity;
		Vector3 axis = Vector3.Cross(from, to);
		float angle = Vector3.Angle(from, to);
		if (axis.sqrMagnitude < 1E-12f) {
			if (Vector3.Dot(from, to) > 0f) return identity;
			axis = Vector3.Cross(from, Vector3.right);
			if (axis.sqrMagnitude < 1E-12f) axis = Vector3.Cross(from, Vector3.up);
			angle = 180f;
		}
		return AngleAxis(angle, axis);
	}

	public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

	public static Quaternion Inverse(Quaternion q) {
		float n = Dot(q, q);
		if (n == 0f) return q;
		return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
	}

	internal static Quaternion Normalize(Quaternion q) {
		float mag = (float)Math.Sqrt(Dot(q, q));
		if (mag < Mathf.Epsilon) return identity;
		return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
	}

	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float sign = Dot(a, b) < 0f ? -1f : 1f;
		return Normalize(new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
			a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t));
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		a = Normalize(a);
		b = Normalize(b);
		double dot = Dot(a, b);
		if (dot < 0) {
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			dot = -dot;
		}
		if (dot > 0.9995) return Lerp(a, b, t);
		double theta = Math.Acos(dot), sin = Math.Sin(theta);
		float wa = (float)(Math.Sin((1 - t) * theta) / sin), wb = (float)(Math.Sin(t * theta) / sin);
		return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		// v + 2w(q x v) + 2 q x (q x v)
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2f;
		return v + t * q.w + Vector3.Cross(u, t);
	}

	public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
	public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

	public override bool Equals(object other) {
		if (!(other is Quaternion)) return false;
		Quaternion q = (Quaternion)other;
		return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
	}

	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }

	public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
	public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
	public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }

	public static Color Lerp(Color a, Color b, float t) {
		t = Mathf.Clamp01(t);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public override bool Equals(object other) {
		if (!(other is Color)) return false;
		Color c = (Color)other;
		return r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
	}

	public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
}

public static class Mathf {
	public const float PI = (float)Math.PI;
	public const float Deg2Rad = PI / 180f;
	public const float Rad2Deg = 180f / PI;
	public const float Epsilon = float.Epsilon;

	public static float Abs(float f) { return Math.Abs(f); }
	public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

	public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
	public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

	public static int RoundToInt(float f) { return (int)Math.Round(f); }
	public static float Floor(float f) { return (float)Math.Floor(f); }
	public static float Tan(float f) { return (float)Math.Tan(f); }
	public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0f, length); }
	public static float PingPong(float t, float length) { return length - Math.Abs(Repeat(t, length * 2f) - length); }

	public static float DeltaAngle(float current, float target) {
		float delta = Repeat(target - current, 360f);
		return delta > 180f ? delta - 360f : delta;
	}
}

/// <summary>
/// Draws from a System.Random seeded once per run, so its sequences differ from Unity's own
/// generator and cannot be reproduced by seeding.
/// </summary>
public static class Random {
	static readonly System.Random generator = new System.Random();

	public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }
}

public struct Ray {
	Vector3 m_Origin, m_Direction;

	public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

	public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
	public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
	public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
}

public struct Bounds {
	Vector3 m_Center, m_Extents;

	public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

	public Vector3 center { get { return m_Center; } set { m_Center = value; } }
	public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
	public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
	public Vector3 min { get { return m_Center - m_Extents; } }
	public Vector3 max { get { return m_Center + m_Extents; } }

	public bool Intersects(Bounds bounds) {
		Vector3 lo = min, hi = max, otherLo = bounds.min, otherHi = bounds.max;
		return lo.x <= otherHi.x && hi.x >= otherLo.x && lo.y <= otherHi.y && hi.y >= otherLo.y && lo.z <= otherHi.z && hi.z >= otherLo.z;
	}

	// Slab method: distance is where the ray enters the box (negative when it starts inside).
	public bool IntersectRay(Ray ray, out float distance) {
		Vector3 lo = min, hi = max, o = ray.origin, d = ray.direction;
		float near = float.NegativeInfinity, far = float.PositiveInfinity;
		distance = 0f;
		for (int i = 0; i < 3; i++) {
			if (Math.Abs(d[i]) < 1E-12f) {
				if (o[i] < lo[i] || o[i] > hi[i]) return false;
				continue;
			}
			float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
			if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			if (near > far) return false;
		}
		if (far < 0f) return false;
		distance = near;
		return true;
	}
}

}
