// Stand-in for the Unity engine, not the engine itself: vectors, rotations about z, Mathf and a seeded Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public void Normalize() => this = magnitude > 0 ? this * (1 / magnitude) : zero;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // Kept as Euler angles, as set; eulerAngles reads them in [0, 360).
    public struct Quaternion
    {
        internal Vector3 raw;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { raw = new Vector3(x, y, z) };
        public static Quaternion Euler(Vector3 euler) => new Quaternion { raw = euler };
        public Vector3 eulerAngles => new Vector3(Wrap(raw.x), Wrap(raw.y), Wrap(raw.z));
        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Round(float f) => MathF.Round(f);
        // The shortest turn from current to target, in (-180, 180].
        public static float DeltaAngle(float current, float target) => 180 - ((180 - (target - current)) % 360 + 360) % 360;
    }

    public static class Random
    {
        /// <summary>
        /// Starts from seed 0, so runs repeat even without InitState; Unity seeds its generator
        /// differently at startup, and the same seed gives other numbers than Unity's.
        /// </summary>
        static System.Random random = new System.Random(0);
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// max is never returned here, while Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
