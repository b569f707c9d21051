// Stand-in for the Unity engine (not Unity's code): the value types, Mathf and Debug that the game's
// scripts call, and the Animator and CanvasGroup, which only record what they were asked.
using System;
using System.Collections.Generic;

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

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        /// <summary>
        /// t is clamped to 0..1, as in Unity.
        /// </summary>
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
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

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // The stub's Quaternion has no components at all, so identity holds no rotation
            // values, whereas Unity's identity is (0, 0, 0, 1).
            get { return new Quaternion(); }
        }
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

        public Color(float r, float g, float b) : this(r, g, b, 1)
        {
        }

        public override string ToString()
        {
            // Components print with default float formatting here; Unity prints each with three
            // decimals.
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            // Errors go to standard error just as Log does, with no error type attached, whereas
            // Unity's console marks LogError messages as errors.
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Plays nothing: it records the triggers it was asked for, so a run can see them.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly List<string> Triggers = new List<string>();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField]
        private bool _blocksRaycasts = true;

        public bool blocksRaycasts
        {
            get { return _blocksRaycasts; }
            set { _blocksRaycasts = value; }
        }
    }
}
