// Stand-in for Unity's value types and static services (UnityEngine): vectors, colours, Mathf, Random, Time,
// Input, Cursor and Application, with only the members the game's scripts call. Not Unity's code.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>
        /// Gradient noise: a random unit gradient at each whole-number lattice point, blended smoothly between
        /// them, scaled from its -0.707..0.707 range into 0..1.
        /// </summary>
        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
            float fx = x - xi, fy = y - yi;
            float u = fx * fx * fx * (fx * (fx * 6 - 15) + 10), v = fy * fy * fy * (fy * (fy * 6 - 15) + 10);
            float bottom = Lerp(Gradient(xi, yi, fx, fy), Gradient(xi + 1, yi, fx - 1, fy), u);
            float top = Lerp(Gradient(xi, yi + 1, fx, fy - 1), Gradient(xi + 1, yi + 1, fx - 1, fy - 1), u);
            return Clamp01(0.5f + Lerp(bottom, top, v) * 0.70710678f);
        }

        static float Gradient(int ix, int iy, float dx, float dy)
        {
            uint h = unchecked((uint)(ix * 374761393 + iy * 668265263));
            h = unchecked((h ^ (h >> 13)) * 1274126177);
            double angle = (h ^ (h >> 16)) / 4294967296.0 * 2 * Math.PI;
            return (float)(dx * Math.Cos(angle) + dy * Math.Sin(angle));
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// Never returns 1 here, because System.Random.NextDouble stops short of it; Unity's
        /// Random.value can return both 0 and 1.
        /// </summary>
        public static float value => (float)source.NextDouble();
    }

    public static class Time
    {
        /// <summary>Every frame of the host lasts 1/60 s.</summary>
        public static float deltaTime => 1f / 60;
        /// <summary>
        /// Time advances by exactly 1/60 s per frame the host runs and stands still between runs,
        /// unlike Unity, where it follows real frame times.
        /// </summary>
        public static float time => Host.frame * deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        /// <summary>Opens nothing: prints the address and keeps it in Host.OpenedUrls.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            Host.OpenedUrls.Add(url);
        }

        /// <summary>
        /// The index counts scenes in the order this run first loaded them, not Unity's build
        /// settings; an index past them throws ArgumentOutOfRangeException.
        /// </summary>
        public static void LoadLevel(int index) => Host.pendingScene = Host.scenes[index];
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
