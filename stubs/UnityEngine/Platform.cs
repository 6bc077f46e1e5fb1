// Stand-in for Unity's platform services (UnityEngine): Time, Application, Screen, SystemInfo, Debug, PlayerPrefs, Input, TouchScreenKeyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, Menu = 319, Mouse0 = 323 }
    public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float deltaTime { get; internal set; } = 1f / 30;
        /// <summary>
        /// Gives deltaTime as it is, so the two are always equal here; in Unity deltaTime is scaled
        /// by timeScale and this one is not.
        /// </summary>
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }

        internal static void Reset() { time = realtimeSinceStartup = 0; frameCount = 0; deltaTime = 1f / 30; }
        /// <summary>
        /// realtimeSinceStartup moves by the given step just like time, not by wall-clock time as
        /// in Unity.
        /// </summary>
        internal static void Advance(float dt) { time += dt; realtimeSinceStartup += dt; frameCount++; }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return Engine.Platform == RuntimePlatform.Android || Engine.Platform == RuntimePlatform.IPhonePlayer; } }
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        /// <summary>
        /// A fixed value here, whatever the network; Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string loadedLevelName { get { return "Main"; } }
        public static int loadedLevel { get { return 0; } }
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }

        public static string persistentDataPath
        {
            get
            {
                string path = Engine.PersistentDataPath;
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>The run's folder (where the program and its Resources are).</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string temporaryCachePath { get { return Path.GetTempPath().TrimEnd('/', '\\'); } }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Quit();
        }

        /// <summary>
        /// Records and logs the URL instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        static readonly byte[] blankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

        /// <summary>Writes a blank 1x1 PNG to persistentDataPath/filename (nothing is rendered here).</summary>
        public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
        /// <summary>
        /// superSize is ignored here.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), blankPng);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fixed sizes here; in Unity width and height are read-only and report the real
        /// screen or window.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Device"; } }
        public static string deviceName { get { return "StandIn"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

        /// <summary>A 40-hex-digit id, stable for one persistentDataPath.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Engine.PersistentDataPath));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception)
        {
            Engine.Exceptions.Add(exception);
            Console.WriteLine("Exception: " + exception);
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    /// <summary>Key/value store kept in PlayerPrefs.txt under persistentDataPath; written by Save() and on quit.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static PlayerPrefs() { Load(); }
        static string FilePath { get { return Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[0]), v = Unescape(parts[2]);
                values[key] = parts[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                    : parts[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                sb.Append(Escape(kv.Key)).Append('\t').Append(kind).Append('\t')
                    .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            Directory.CreateDirectory(Engine.PersistentDataPath);
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
    }

    public static class Input
    {
        /// <summary>
        /// All three key queries give the same answer, true for any key in this frame's set; in
        /// Unity GetKeyDown is true only on the press frame, GetKeyUp only on the release frame and
        /// GetKey while the key is held.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return Engine.frameKeys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.frameKeys.Contains(key); }
        public static bool GetKey(KeyCode key) { return Engine.frameKeys.Contains(key); }
        public static bool anyKeyDown { get { return Engine.frameKeys.Count > 0; } }
    }

    /// <summary>An on-screen keyboard; a host types by setting text and then done (or wasCanceled).</summary>
    public class TouchScreenKeyboard
    {
        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get; set; }
        public bool wasCanceled { get; set; }
        public TouchScreenKeyboardType type { get; private set; }
        public static bool isSupported { get { return true; } }
        public static bool hideInput { get; set; }

        /// <summary>
        /// Only text and keyboardType are used; autocorrection, multiline, secure, alert and
        /// textPlaceholder are ignored. isSupported is always true here, while Unity gives false on
        /// desktop platforms.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
        {
            TouchScreenKeyboard k = new TouchScreenKeyboard { text = text ?? "", active = true, type = keyboardType };
            Engine.Keyboard = k;
            return k;
        }
    }
}
