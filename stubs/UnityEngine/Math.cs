// Stand-in for the Unity engine, not Unity's code: vectors, colours, curves and random
// numbers, with only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        internal float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }

        // Equal within a hundred-thousandth, as in Unity.
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Lerp(0, 1, t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = (target - current).magnitude;
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This identity is all zeros; Unity's Quaternion.identity has w = 1.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }

        public static Color operator /(Color c, float d) { return new Color(c.r / d, c.g / d, c.b / d, c.a / d); }

        public static bool operator ==(Color x, Color y)
        {
            float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
            return dr * dr + dg * dg + db * db + da * da < 1e-10f;
        }

        public static bool operator !=(Color x, Color y) { return !(x == y); }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = t < 0 ? 0 : t > 1 ? 1 : t;
            return a + (b - a) * t;
        }

        public static int Max(int a, int b) { return a > b ? a : b; }
        public static int Abs(int value) { return value < 0 ? -value : value; }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        public static void InitState(int seed) { source = new System.Random(seed); }

        // From min up to max, max excluded.
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    // Linear between its keys, held at the ends.
    public class AnimationCurve
    {
        readonly SortedList<float, float> keys = new SortedList<float, float>();

        /// <summary>
        /// A second key at the same time replaces the first here; Unity's AddKey keeps the old key
        /// and returns -1.
        /// </summary>
        public void AddKey(float time, float value) { keys[time] = value; }

        /// <summary>
        /// Values between keys follow straight lines here, while Unity interpolates with the keys'
        /// tangents, so the values between keys differ.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Count == 0) return 0;
            if (time <= keys.Keys[0]) return keys.Values[0];
            for (int i = 1; i < keys.Count; i++)
                if (time <= keys.Keys[i])
                    return Mathf.Lerp(keys.Values[i - 1], keys.Values[i], (time - keys.Keys[i - 1]) / (keys.Keys[i] - keys.Keys[i - 1]));
            return keys.Values[keys.Count - 1];
        }
    }
}
