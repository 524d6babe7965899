// Stands in for the Unity engine: saved preferences, scene loading, input, time and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Values kept in memory; Save writes them to a file in the working folder, read back at first use.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(int index) => Host.pendingLevel = index;

        public static void LoadLevel(string name) => LoadLevel(Host.scenes.FindIndex(scene => scene.name == name));

        /// <summary>Ends the host's loop; the process goes on.</summary>
        public static void Quit() => Host.quit = true;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
        internal static KeyCode[] keys = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key) => Array.IndexOf(keys, key) >= 0;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
