// Stand-in for the Unity engine, not Unity's code: time, input, saved settings, logging and
// the small types that coroutines and attributes use. Host.cs drives the clocks and input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real;
        public static float timeScale = 1;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)real; } }
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool button;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static bool GetMouseButton(int index) { return index == 0 && button; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static bool HasKey(string key) { return ints.ContainsKey(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Host.QuitCalled = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }

        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    // A load asked for during a frame takes effect at the end of that frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pending = sceneName; }

        public static Scene GetActiveScene() { return Host.active; }
    }
}
