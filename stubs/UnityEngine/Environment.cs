// Stand-in for the Unity engine (not Unity's code): saved settings, level loading, the screen,
// quality levels, resources, mouse input and the social platform hook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>Settings kept in a plain text file (one "type key value" line each) so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static string file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "unity-stand-in", "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        /// <summary>The file the settings live in; setting it reloads from there.</summary>
        public static string filePath
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(file)) return values;
                foreach (var line in File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                    if (p[0] == "i") values[key] = int.Parse(v);
                    else if (p[0] == "f") values[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                    else values[key] = v;
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Values.Select(kv =>
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                return type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(v);
            }));
        }
    }

    public class AsyncOperation
    {
        internal string level;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    /// <summary>Loading a level takes effect at the end of the frame: the scene is unloaded and Host.levelBuilder builds the new one.</summary>
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;

        public static void LoadLevel(string name) { Host.pendingLevel = name; }

        /// <summary>Progress reaches 0.9 after a frame; the level switches once allowSceneActivation is set.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { level = name };
            Host.loads.Add(op);
            return op;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }
        /// <summary>The display's own size; the host may change it.</summary>
        public static Resolution currentResolution;

        static Screen() { Reset(); }

        internal static void Reset()
        {
            currentResolution = new Resolution { width = 1920, height = 1080 };
            width = 1920;
            height = 1080;
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    /// <summary>Loads from the Resources folder beside the game's assembly; a missing asset gives null.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string found = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
            if (found == null) return null;
            if (found.EndsWith(".controller")) return new RuntimeAnimatorController { name = path };
            return new Object { name = path };
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, down, up;

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        /// <summary>Host side: a click at the position, seen as down and up by the next frame.</summary>
        public static void Click(Vector3 position)
        {
            mousePosition = position;
            down = true;
            up = true;
        }

        internal static void EndFrame() { down = false; up = false; }

        internal static void Reset()
        {
            held = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Social features go through the active platform; none is active until a plug-in activates one.</summary>
    public static class Social
    {
        static ISocialPlatform active;
        public static ISocialPlatform Active { get { return active ?? Local.instance; } set { active = value; } }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        /// <summary>With no platform activated nobody can sign in.</summary>
        sealed class Local : ISocialPlatform, ILocalUser
        {
            internal static readonly Local instance = new Local();
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ShowAchievementsUI() { }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
    }
}
