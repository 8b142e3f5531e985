// Stand-in for the Unity engine (UnityEngine.Time, Input, Random, Debug).
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get { return (float)Host.time; } }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        /// <summary>
        /// Only "escape" is known here; Unity accepts every key name.
        /// </summary>
        public static bool GetKeyDown(string name) { return name == "escape" && GetKeyDown(KeyCode.Escape); }
        public static Vector3 mousePosition { get { return Host.Pointer; } }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        // The upper bound is excluded for ints, included for floats.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void Break() { }
    }
}
