// Stand-in for Unity's value types and maths helpers, with only the members the game calls.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
    }

    /// <summary>
    /// Holds plain Euler angles kept in [0, 360); no quaternion maths.
    /// </summary>
    public struct Quaternion
    {
        private Vector3 euler;

        /// <summary>
        /// Gives back the wrapped angles as set; Unity derives them from the quaternion, which can
        /// yield another triple for the same rotation, such as (80, 180, 180) for (100, 0, 0).
        /// </summary>
        public Vector3 eulerAngles { get { return euler; } }

        public static Quaternion Euler(Vector3 e)
        {
            return new Quaternion { euler = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)) };
        }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }

        private static float Wrap(float a)
        {
            a %= 360f;
            return a < 0f ? a + 360f : a;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Random
    {
        private static readonly System.Random rng = new System.Random();

        /// <summary>
        /// Both ends can come out.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.Next(int.MaxValue) / (int.MaxValue - 1) * (max - min); }

        /// <summary>
        /// The top end is left out.
        /// </summary>
        public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Unity's built-in layers.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                // Layers a project names in its settings give -1 here too, whereas Unity returns
                // their index.
                default: return -1;
            }
        }
    }
}
