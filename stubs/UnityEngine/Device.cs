// A plain stand-in for the Unity engine: input, time, screen, preferences and the other static services.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Gyroscope
    {
        public bool enabled;
    }

    public static class Input
    {
        internal static Touch[] Touches = new Touch[0];
        internal static KeyCode? Key;

        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static int touchCount => Touches.Length;

        public static Touch GetTouch(int index)
        {
            return Touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Key == key;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; set; } = 578;
        public static int height { get; set; } = 1024;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public static class Application
    {
        public static bool QuitCalled { get; internal set; }

        /// <summary>
        /// Only sets a flag here, while in a built Unity player Quit shuts the application down.
        /// </summary>
        public static void Quit()
        {
            QuitCalled = true;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> _values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return _values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static int seed
        {
            set
            {
                _random = new System.Random(value);
            }
        }

        public static float Range(float min, float max)
        {
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored here, while in Unity, yielding this from a coroutine suspends it
        /// for that many scaled seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }
}
