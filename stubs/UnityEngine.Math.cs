// Stand-in for Unity's maths types (Vector2, Vector3, Quaternion, Rect, Color): real maths for what
// src/ calls. Euler angles rotate about z, then x, then y, as in Unity.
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        private const double Rad = Math.PI / 180;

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

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        private static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            var s = (float)Math.Sin(degrees * Rad / 2);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Rad / 2));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x);
                double ex, ey, ez;
                if (Math.Abs(m12) > 0.999999)
                {
                    ex = m12 < 0 ? 90 : -90;
                    ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)) / Rad;
                    ez = 0;
                }
                else
                {
                    ex = Math.Asin(-m12) / Rad;
                    ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) / Rad;
                    ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) / Rad;
                }
                return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
            }
        }

        private static float Wrap(double degrees)
        {
            var wrapped = (float)(((degrees % 360) + 360) % 360);
            return wrapped >= 360f ? 0f : wrapped;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude < 1e-6f) return identity;
            var f = forward * (1 / forward.magnitude);
            var right = new Vector3(f.z, 0, -f.x);
            if (right.magnitude < 1e-6f) right = new Vector3(1, 0, 0);
            right = right * (1 / right.magnitude);
            var up = new Vector3(f.y * right.z - f.z * right.y, f.z * right.x - f.x * right.z, f.x * right.y - f.y * right.x);
            // Columns right, up, forward make the rotation matrix.
            double trace = right.x + up.y + f.z;
            if (trace > 0)
            {
                var s = Math.Sqrt(trace + 1) * 2;
                return new Quaternion((float)((up.z - f.y) / s), (float)((f.x - right.z) / s), (float)((right.y - up.x) / s), (float)(s / 4));
            }
            if (right.x > up.y && right.x > f.z)
            {
                var s = Math.Sqrt(1 + right.x - up.y - f.z) * 2;
                return new Quaternion((float)(s / 4), (float)((up.x + right.y) / s), (float)((f.x + right.z) / s), (float)((up.z - f.y) / s));
            }
            if (up.y > f.z)
            {
                var s = Math.Sqrt(1 + up.y - right.x - f.z) * 2;
                return new Quaternion((float)((up.x + right.y) / s), (float)(s / 4), (float)((f.y + up.z) / s), (float)((f.x - right.z) / s));
            }
            var t = Math.Sqrt(1 + f.z - right.x - up.y) * 2;
            return new Quaternion((float)((f.x + right.z) / t), (float)((f.y + up.z) / t), (float)(t / 4), (float)((right.y - up.x) / t));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = Dot(a, b);
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            double wa, wb;
            if (dot > 0.9995)
            {
                wa = 1 - t;
                wb = t;
            }
            else
            {
                var theta = Math.Acos(dot);
                wa = Math.Sin((1 - t) * theta) / Math.Sin(theta);
                wb = Math.Sin(t * theta) / Math.Sin(theta);
            }
            var q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            var n = (float)Math.Sqrt(Dot(q, q));
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>
        /// Internal here, unlike Unity's public Quaternion.Inverse, so script code cannot call it.
        /// </summary>
        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        private static double Dot(Quaternion a, Quaternion b) => (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999;

        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);

        public static Color black => new Color(0, 0, 0, 1);
    }
}
