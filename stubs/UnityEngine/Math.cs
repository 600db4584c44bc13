// The engine's stand-in: vector maths, colours, rects, bounds, rays and random numbers.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return a + (b - a) * t;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		// As in the engine, vectors closer than 1e-5 count as equal.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.999999e-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public override string ToString () { return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 n = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)Math.Cos (half));
		}

		// The engine's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ex, ey, ez;
				if (Math.Abs (m12) > 0.99999f) {
					ex = (float)Math.Asin (-Mathf.Clamp (m12, -1, 1));
					ey = (float)Math.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					ez = 0;
				} else {
					ex = (float)Math.Asin (-m12);
					ey = (float)Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = (float)Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new Vector3 (Wrap (ex * Mathf.Rad2Deg), Wrap (ey * Mathf.Rad2Deg), Wrap (ez * Mathf.Rad2Deg));
			}
		}

		static float Wrap (float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross (upwards, f).normalized;
			if (r == Vector3.zero)
				r = Vector3.Cross (Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = Mathf.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = Mathf.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = Mathf.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = (float)Math.Acos (dot);
				float sin = (float)Math.Sin (angle);
				wa = (float)Math.Sin ((1 - t) * angle) / sin;
				wb = (float)Math.Sin (t * angle) / sin;
			}
			Quaternion q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = Mathf.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color (float r, float g, float b) : this (r, g, b, 1) { }

		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color Lerp (Color from, Color to, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		/// <summary>
		/// Each channel is compared exactly here, unlike Unity, which treats colours within a small
		/// tolerance as equal.
		/// </summary>
		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }

		public override bool Equals (object other) { return other is Color && this == (Color)other; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode (); }
		public override string ToString () { return "RGBA(" + r.ToString ("F2") + ", " + g.ToString ("F2") + ", " + b.ToString ("F2") + ", " + a.ToString ("F2") + ")"; }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Prints whole numbers in brackets, unlike Unity, which labels x, y, width and height.
		/// </summary>
		public override string ToString () { return "(" + x.ToString ("F0") + ", " + y.ToString ("F0") + ", " + width.ToString ("F0") + ", " + height.ToString ("F0") + ")"; }
	}

	public struct Bounds {
		public Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			extents = size / 2;
		}

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		// Overlap along every axis, counting a gap of up to margin as touching.
		internal bool Overlaps (Bounds other, float margin) {
			for (int i = 0; i < 3; i++)
				if (min [i] > other.max [i] + margin || other.min [i] > max [i] + margin)
					return false;
			return true;
		}

		public bool IntersectRay (Ray ray, out float distance) {
			float near = 0, far = float.PositiveInfinity;
			distance = 0;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin [i], d = ray.direction [i];
				if (Math.Abs (d) < 1e-8f) {
					if (o < min [i] || o > max [i])
						return false;
					continue;
				}
				float t1 = (min [i] - o) / d, t2 = (max [i] - o) / d;
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;

		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Acos (float f) { return (float)Math.Acos (f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	// Seeded, so a run of the start repeats itself.
	public static class Random {
		static System.Random random = new System.Random (1);

		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }

		/// <summary>
		/// max is never returned here, since NextDouble stays below 1, whereas Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }

		public static Vector2 insideUnitCircle {
			get {
				double angle = random.NextDouble () * 2 * Math.PI, radius = Math.Sqrt (random.NextDouble ());
				return new Vector2 ((float)(Math.Cos (angle) * radius), (float)(Math.Sin (angle) * radius));
			}
		}
	}
}
