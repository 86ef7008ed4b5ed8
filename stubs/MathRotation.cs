// Stand-in written for this project for the engine's Quaternion, Matrix4x4, Mathf and Random.
// Euler angles follow the engine: Z, then X, then Y, read back in [0, 360).
using System;

namespace UnityEngine {
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z){
			float r = (float)Math.PI / 360;
			Quaternion qx = new Quaternion((float)Math.Sin(x * r), 0, 0, (float)Math.Cos(x * r));
			Quaternion qy = new Quaternion(0, (float)Math.Sin(y * r), 0, (float)Math.Cos(y * r));
			Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(z * r), (float)Math.Cos(z * r));
			return qy * qx * qz;
		}
		public static Quaternion Euler(Vector3 e){ return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				double n = Math.Sqrt(x * x + y * y + z * z + w * w);
				if (n == 0) return Vector3.zero;		// the engine reads a zero quaternion as no rotation
				double qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double m12 = 2 * (qy * qz - qw * qx);
				double ex, ey, ez;
				if (Math.Abs(m12) < 0.999999){
					ex = Math.Asin(-m12);
					ey = Math.Atan2(2 * (qx * qz + qw * qy), 1 - 2 * (qx * qx + qy * qy));
					ez = Math.Atan2(2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz));
				} else {
					ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
					ey = Math.Atan2(-2 * (qx * qz - qw * qy), 1 - 2 * (qy * qy + qz * qz));
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set { this = Euler(value); }
		}
		static float Degrees(double rad){
			float d = (float)(rad * 180 / Math.PI) % 360;
			if (d < 0) d += 360;
			return d >= 360 ? 0 : d;
		}

		// Normalised linear blend along the shorter way, t clamped to [0, 1], as the engine's Lerp.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t){
			t = Mathf.Clamp01(t);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n > 0 ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : identity;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	// Only what GUI.matrix needs: TRS, and moving a point.
	public struct Matrix4x4 {
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23;
		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }
		public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s){
			Vector3 cx = q * new Vector3(s.x, 0, 0), cy = q * new Vector3(0, s.y, 0), cz = q * new Vector3(0, 0, s.z);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = cx.x; m.m01 = cy.x; m.m02 = cz.x; m.m03 = t.x;
			m.m10 = cx.y; m.m11 = cy.y; m.m12 = cz.y; m.m13 = t.y;
			m.m20 = cx.z; m.m21 = cy.z; m.m22 = cz.z; m.m23 = t.z;
			return m;
		}
		public Vector3 MultiplyPoint3x4(Vector3 p){
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}

	public static class Mathf {
		public static float Sin(float f){ return (float)Math.Sin(f); }
		public static int Max(int a, int b){ return a > b ? a : b; }
		public static float Max(float a, float b){ return a > b ? a : b; }
		public static float Clamp01(float v){ return v < 0 ? 0 : v > 1 ? 1 : v; }
		static float Repeat(float t, float length){ return t - (float)Math.Floor(t / length) * length; }
		public static float PingPong(float t, float length){ t = Repeat(t, length * 2); return length - Math.Abs(t - length); }
	}

	// One generator for the whole world; setting seed restarts it, so a test can repeat a run.
	public static class Random {
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		static float value { get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); } }
		// max excluded, as the engine's integer Range; max <= min gives min.
		public static int Range(int min, int max){ return max <= min ? min : generator.Next(min, max); }
		// max included, as the engine's float Range.
		public static float Range(float min, float max){ return min + (max - min) * value; }
	}
}
