// Stands in for the Unity engine: its value types, static helpers and attributes, with only what
// the game's scripts and the example use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float SqrMagnitude(Vector3 vector)
        {
            return vector.x * vector.x + vector.y * vector.y + vector.z * vector.z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = (float)Math.Sqrt(SqrMagnitude(target - current));
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public struct LayerMask
    {
        public int value;
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is left out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// Never returns max, because NextDouble stays below 1, unlike Unity, whose float Range can
        /// return max as well.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1920 by 1080 and writable here, unlike Unity, where width and height
        /// are read-only and report the current screen or window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held only in memory for the life of the process, unlike Unity, which saves
        /// PlayerPrefs to disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HeaderAttribute(string header) : Attribute
    {
        public readonly string header = header;
    }

    public class SpaceAttribute(float height) : Attribute
    {
        public readonly float height = height;
    }

    public class RangeAttribute(float min, float max) : Attribute
    {
        public readonly float min = min;
        public readonly float max = max;
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public class RequireComponent(Type type) : Attribute
    {
        public readonly Type requiredType = type;
    }
}
