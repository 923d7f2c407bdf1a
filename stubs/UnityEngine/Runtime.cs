// Stand-in for Unity's runtime services: Time, PlayerPrefs (kept in memory), Application, Screen,
// Input and WaitForSeconds. What the host sets (input, platform, screen size) comes from Host.cs.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time { get { return (float)Host.now; } }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; }
        /// <summary>The last store page opened, and whether Quit was called: what the host shows.</summary>
        public static string openedURL { get; private set; }
        public static bool quitting { get; private set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadLevel(int index) { Host.levelToLoad = index; }
        public static void OpenURL(string url) { openedURL = url; }
        /// <summary>
        /// Only sets the flag and the process keeps running, where a Unity player would close.
        /// </summary>
        public static void Quit() { quitting = true; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
        /// <summary>
        /// Only button 0 can ever read as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
    }
}
