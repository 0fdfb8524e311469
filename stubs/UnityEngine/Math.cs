// Stand-in for the Unity engine (see README): its math types, with Unity's conventions.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Lerp(0, 1, t); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static float Magnitude(Vector3 a) { return a.magnitude; }

        public static Vector3 Normalize(Vector3 a)
        {
            float m = a.magnitude;
            return m > 1E-05f ? a / m : zero;
        }

        internal N.Vector3 numerics { get { return new N.Vector3(x, y, z); } }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        /// <summary>
        /// Any index other than 0 gives y; Unity throws for an index past 1.
        /// </summary>
        public float this[int index] { get { return index == 0 ? x : y; } }
    }

    public struct Quaternion
    {
        N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        // Degrees 0..360 about x, y and z; the rotation is Y * X * Z.
        public Vector3 eulerAngles
        {
            get
            {
                float sx = 2 * (q.W * q.X - q.Y * q.Z);
                float ex = MathF.Asin(Math.Clamp(sx, -1, 1));
                float ey = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float ez = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians * 180 / MathF.PI % 360;
            return d < 0 ? d + 360 : d;
        }

        internal static Quaternion Euler(Vector3 e)
        {
            const float r = MathF.PI / 180;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * r, e.x * r, e.z * r));
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis).numerics, angle * MathF.PI / 180));
        }

        // Turns forward (z) to the direction, keeping up (y) upright.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = Vector3.Normalize(forward);
            return Euler(new Vector3(-MathF.Asin(f.y) * 180 / MathF.PI, Mathf.Atan2(f.x, f.z) * 180 / MathF.PI, 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Lerp(0, 1, t)));
        }

        internal static Quaternion Multiply(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion a, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(v.numerics, a.q);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return MathF.Sin(f); }
        public static float Cos(float f) { return MathF.Cos(f); }
        public static float Sqrt(float f) { return MathF.Sqrt(f); }
        public static float Acos(float f) { return MathF.Acos(f); }
        public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
        public static float Abs(float f) { return MathF.Abs(f); }
        public static float Min(float a, float b) { return MathF.Min(a, b); }
        public static float Log(float f) { return MathF.Log(f); }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

        public static float InverseLerp(float a, float b, float value)
        {
            return a != b ? Math.Clamp((value - a) / (b - a), 0, 1) : 0;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color blue { get { return new Color(0, 0, 1, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }
}
