// Stand-in for Unity's Time, Application, Screen, SystemInfo, Input, Debug and PlayerPrefs, answered from this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Moves only when a frame advances, by that frame's dt, and goes back to zero with the
        /// clock, while Unity reads the real clock on every call, so there it also changes within a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Always equal to time in this stub, while Unity restarts this count at each scene load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void ResetClock()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }

    public static class Application
    {
        static string dataDir;

        /// <summary>
        /// Fixed at Android whatever machine this runs on, while Unity reports the platform the
        /// player runs on; version and productName below are fixed strings as well, where Unity
        /// takes them from the build's settings.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static string version { get { return "1.0.8"; } }

        public static string productName { get { return "Game"; } }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        /// <summary>
        /// Always the local-network value in this stub, even with no connection, while Unity
        /// reports the device's actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                var c = CultureInfo.CurrentCulture;
                // Only the languages that have a case here are told apart, so any other culture,
                // Greek or Czech for instance, comes back as English, where Unity would name that
                // language.
                switch (c.TwoLetterISOLanguageName)
                {
                    case "zh":
                        var n = c.Name.ToLowerInvariant();
                        return n.Contains("tw") || n.Contains("hk") || n.Contains("mo") || n.Contains("hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "af": return SystemLanguage.Afrikaans;
                    case "ar": return SystemLanguage.Arabic;
                    case "de": return SystemLanguage.German;
                    case "es": return SystemLanguage.Spanish;
                    case "fr": return SystemLanguage.French;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "nl": return SystemLanguage.Dutch;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "th": return SystemLanguage.Thai;
                    case "tr": return SystemLanguage.Turkish;
                    case "vi": return SystemLanguage.Vietnamese;
                    case "id": return SystemLanguage.Indonesian;
                    case "pl": return SystemLanguage.Polish;
                    case "sv": return SystemLanguage.Swedish;
                    default: return SystemLanguage.English;
                }
            }
        }

        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    dataDir = Environment.GetEnvironmentVariable("UNITY_DATA_DIR");
                    if (string.IsNullOrEmpty(dataDir))
                        dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", productName);
                    Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }

        public static string dataPath { get { return Path.GetDirectoryName(Host.ResourcesRoot.TrimEnd('/', '\\')); } }

        /// <summary>
        /// Only logs the URL, while Unity hands it to the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit() { Debug.Log("Application.Quit"); Host.ApplicationQuit(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 160f; } }

        /// <summary>
        /// The fullscreen argument is ignored and the size changes at once, while Unity applies a
        /// resolution switch when the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SystemInfo
    {
        static string id;

        public static string deviceUniqueIdentifier
        {
            get
            {
                string device = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
                if (!string.IsNullOrEmpty(device)) return device;
                if (id != null) return id;
                try { id = File.ReadAllText("/etc/machine-id").Trim(); } catch (IOException) { } catch (UnauthorizedAccessException) { }
                if (string.IsNullOrEmpty(id)) id = Environment.MachineName;
                return id;
            }
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Touches come from Host.TouchDown/TouchMove/TouchUp and take effect at the start of the next frame;
    // finger 0 is also the mouse.
    public static class Input
    {
        struct Pending { public int finger, kind; public Vector2 pos; }

        static readonly object gate = new object();
        static readonly List<Pending> queue = new List<Pending>();
        static readonly List<Touch> current = new List<Touch>();
        static Vector3 mouse;

        public static bool multiTouchEnabled { get; set; } = true;

        /// <summary>
        /// Always zero in this stub, while Unity gives the device's accelerometer reading.
        /// </summary>
        public static Vector3 acceleration { get { return Vector3.zero; } }

        public static Vector3 mousePosition { get { return mouse; } }

        public static int touchCount { get { return current.Count; } }

        public static Touch GetTouch(int index) { return current[index]; }

        public static Touch[] touches { get { return current.ToArray(); } }

        /// <summary>
        /// Only button 0, fed by finger 0, ever answers here, so buttons 1 and 2 are always false,
        /// unlike Unity, which reports the right and middle mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Phase0() == TouchPhase.Began; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && Phase0() == TouchPhase.Ended; }

        public static bool GetMouseButton(int button)
        {
            var p = Phase0();
            return button == 0 && p != null && p != TouchPhase.Ended && p != TouchPhase.Canceled;
        }

        static TouchPhase? Phase0()
        {
            foreach (var t in current) if (t.fingerId == 0) return t.phase;
            return null;
        }

        internal static void Queue(int finger, int kind, Vector2 pos) { lock (gate) queue.Add(new Pending { finger = finger, kind = kind, pos = pos }); }

        internal static void MovePointer(Vector2 pos) { mouse = new Vector3(pos.x, pos.y, 0f); }

        internal static void ResetState() { lock (gate) queue.Clear(); current.Clear(); }

        internal static void BeginFrame()
        {
            current.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < current.Count; i++)
            {
                var t = current[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                t.deltaTime = Time.deltaTime;
                current[i] = t;
            }
            lock (gate)
            {
                var changed = new HashSet<int>();
                int used = 0;
                foreach (var e in queue)
                {
                    int i = current.FindIndex(t => t.fingerId == e.finger);
                    if (e.kind != 1 && changed.Contains(e.finger)) break;
                    used++;
                    if (e.kind == 0)
                    {
                        // tapCount is always 1 in this stub, while Unity raises it for taps that
                        // follow one another quickly at the same spot.
                        var t = new Touch { fingerId = e.finger, position = e.pos, phase = TouchPhase.Began, tapCount = 1 };
                        if (i >= 0) current[i] = t; else current.Add(t);
                        changed.Add(e.finger);
                    }
                    else if (i >= 0)
                    {
                        var t = current[i];
                        if (e.kind == 1)
                        {
                            t.deltaPosition = t.deltaPosition + (e.pos - t.position);
                            t.position = e.pos;
                            if (t.phase != TouchPhase.Began) t.phase = TouchPhase.Moved;
                        }
                        else
                        {
                            t.phase = TouchPhase.Ended;
                            changed.Add(e.finger);
                        }
                        current[i] = t;
                    }
                    if (e.finger == 0 && e.kind != 2) mouse = new Vector3(e.pos.x, e.pos.y, 0f);
                }
                queue.RemoveRange(0, used);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void Log(object message, Object context) { Console.WriteLine(message); }

        public static void LogWarning(object message) { Console.WriteLine("[Warning] " + message); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogException(Exception exception) { Console.WriteLine("[Exception] " + exception); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
    }

    // Kept in playerprefs.json in Host.PrefsFolder; every change is written through.
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath { get { return Path.Combine(Host.PrefsFolder, "playerprefs.json"); } }

        static Store S
        {
            get
            {
                if (store == null)
                {
                    try { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : null; }
                    catch (JsonException) { store = null; }
                    store = store ?? new Store();
                }
                return store;
            }
        }

        internal static void Reload() { store = null; }

        static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { int v; return S.ints.TryGetValue(key, out v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue) { float v; return S.floats.TryGetValue(key, out v) ? v : defaultValue; }

        public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Save(); }

        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static string GetString(string key, string defaultValue) { string v; return S.strings.TryGetValue(key, out v) ? v : defaultValue; }

        public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? string.Empty; Save(); }

        public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key); }

        public static void DeleteKey(string key) { Remove(key); Save(); }

        public static void DeleteAll() { store = new Store(); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Host.PrefsFolder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(S));
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
}
