// Stand-in for Unity's runtime services: Time, Application, Screen, PlayerPrefs, Input.
// Unity itself cannot be had here; Host sets what the device and the player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }

    // A frame is Host.FrameTime; time and timeSinceLevelLoad advance by the scaled time.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; }
        public static bool isLoadingLevel => Host.pendingLevel != null;
        public static int targetFrameRate { get; set; } = -1;

        // The level loads at the end of the frame.
        public static void LoadLevel(string name) => Host.pendingLevel = name;

        // Recorded for the host to show; the network is never touched.
        public static void OpenURL(string url) => Host.OpenedUrls.Add(url);

        public static void Quit() => Host.QuitRequested = true;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    // Kept in memory for the process; a missing key or a key of another type gives the default.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    // Axes and touches are held by the host; touch y is from the bottom of the screen, as in Unity.
    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 acceleration { get; internal set; }

        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0;
    }
}
