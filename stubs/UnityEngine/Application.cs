// Stand-in for the Unity engine: Application, SceneManager, Resources, PlayerPrefs (kept in a file), Debug, Screen and Input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>
        /// This stub always reports LinuxPlayer, whatever machine runs it, while Unity reports the
        /// platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName => EngineLoop.CurrentScene;
        public static void LoadLevel(string name) => EngineLoop.LoadScene(name);
        /// <summary>
        /// This stub only prints the address and the quit request. Unity opens the URL in the
        /// system's browser, and Quit closes the player.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine($"application: open url {url}");
        public static void Quit() => Console.WriteLine("application: quit");
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            public static void LoadScene(string name) => EngineLoop.LoadScene(name);
        }
    }

    public static class Resources
    {
        /// <summary>The host's assets: a path gives the prefab or data object that Resources.Load returns.</summary>
        public static Func<string, Object> Provider;
        public static Object Load(string path) => Provider?.Invoke(path);
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return type.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    /// <summary>PlayerPrefs kept in a JSON file: the path in the environment variable PLAYERPREFS_PATH, else playerprefs.json here.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;
        static string loadedFrom;
        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : "playerprefs.json";

        static Dictionary<string, JsonElement> Prefs()
        {
            if (prefs == null || loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                prefs = File.Exists(loadedFrom)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                    : new Dictionary<string, JsonElement>();
            }
            return prefs;
        }
        static void Set(string key, object value)
        {
            Prefs()[key] = JsonSerializer.SerializeToElement(value);
            // Every set call here writes the whole file at once. Unity keeps changes in memory and
            // writes them on Save or when the application quits.
            Save();
        }
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs(), new JsonSerializerOptions { WriteIndented = true }));

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) =>
            Prefs().TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Prefs().TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Prefs().TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Prefs().ContainsKey(key);
        /// <summary>Every key with its value, for the host's `prefs` command.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All() => Prefs().OrderBy(p => p.Key).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// The context object is ignored here; Unity uses it to point at that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
        public static void LogException(Exception e) => EngineLoop.LogException(e);
        /// <summary>
        /// Both DrawLine overloads do nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Unlike Unity, where width and height are read-only and report the real window, the host
        /// can set the size here, and it starts at 1280 by 720.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        LeftShift = 304, LeftControl = 306, Mouse0 = 323, Mouse1
    }

    /// <summary>Input as the host sets it: axes, keys, touches and the mouse.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static int changedFrame;
        public static readonly List<Touch> Touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }

        public static void SetAxis(string name, float value) => axes[name] = value;
        internal static void Reset() { axes.Clear(); held.Clear(); down.Clear(); up.Clear(); Touches.Clear(); mousePosition = Vector3.zero; }
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (changedFrame != Time.frameCount) { down.Clear(); up.Clear(); changedFrame = Time.frameCount; }
            if (pressed) { held.Add(key); down.Add(key); } else { held.Remove(key); up.Add(key); }
        }
        // Down and up last for the frame after the host set them.
        static bool Fresh => Time.frameCount <= changedFrame + 1;

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Fresh && down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Fresh && up.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static int touchCount => Touches.Count;
        public static Touch GetTouch(int index) => Touches[index];
        public static Touch[] touches => Touches.ToArray();
    }
}
