// Stand-in for the Unity engine (UnityEngine.dll): Time, PlayerPrefs, Debug, Application, Screen, Resources, Input, attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Time advances by EngineLoop.FrameSeconds each frame; realtimeSinceStartup is simulated the same way.
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        private static float levelLoadTime;

        internal static void BeginFrame(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void LevelLoaded()
        {
            levelLoadTime = time;
        }

        internal static void Clear()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    // In memory only; EngineLoop.Reset clears it.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue)
        {
            object v;
            lock (values)
                return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        private static void Set(string key, object value)
        {
            lock (values)
                values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static bool HasKey(string key)
        {
            lock (values)
                return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (values)
                values.Remove(key);
        }

        public static void DeleteAll()
        {
            lock (values)
                values.Clear();
        }

        public static void Save()
        {
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    // Messages go to EngineLoop.LogEntries, Application.logMessageReceived and (EngineLoop.EchoLog) the Console.
    public static class Debug
    {
        private static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            EngineLoop.AddLog(type, text);
            Application.RaiseLog(text, type == LogType.Exception ? text : "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }

        public static void Assert(bool condition)
        {
            if (!condition)
                Write(LogType.Assert, "Assertion failed");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
                Write(LogType.Assert, message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f)
        {
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown, Hungarian = Hugarian
    }

    // The device settings are settable here (Unity's are read-only); EngineLoop.Reset restores the defaults.
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static string identifier { get; set; }
        public static bool isEditor { get; set; }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }
        public static string version { get; set; }
        public static string persistentDataPath { get { return System.IO.Path.GetTempPath(); } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        // What the game asked for: URLs opened, and whether it asked to quit.
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested { get; private set; }

        static Application()
        {
            Clear();
        }

        internal static void Clear()
        {
            platform = RuntimePlatform.LinuxPlayer;
            systemLanguage = SystemLanguage.English;
            identifier = "com.example.game";
            version = "1.0";
            isEditor = false;
            QuitRequested = false;
            OpenedUrls.Clear();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }

        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            QuitRequested = true;
            if (quitting != null)
                quitting();
        }
    }

    // Settable stand-ins for what the device reports.
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "stand-in-device-0001";
        public static string deviceModel { get; set; } = "Stand-in";
        public static string operatingSystem { get; set; } = Environment.OSVersion.ToString();
        public static float batteryLevel { get; set; } = -1f;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
    }

    // Assets by path, as Unity's Resources folders hold them. Resources.Register adds one (the stand-in's hook).
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            assets[Normalize(path)] = asset;
        }

        public static void Unregister(string path)
        {
            assets.Remove(Normalize(path));
        }

        internal static void Clear()
        {
            assets.Clear();
        }

        private static string Normalize(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/');
        }

        private static Object Pick(Object asset, Type type)
        {
            if (asset == null)
                return null;
            if (type.IsInstanceOfType(asset))
                return asset;
            var go = asset as GameObject;
            return go != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            return assets.TryGetValue(Normalize(path), out asset) ? Pick(asset, systemTypeInstance) : null;
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        // Everything registered at path or in folders under it.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var folder = Normalize(path);
            return assets.Where(p => folder == "" || p.Key == folder || p.Key.StartsWith(folder + "/"))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Pick(p.Value, systemTypeInstance)).Where(a => a != null).ToArray();
        }

        // All objects: scene ones (active or not), prefab assets and registered assets.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return EngineLoop.Objects.SelectMany(go => new Object[] { go }.Concat(go.components.Cast<Object>()))
                .Concat(assets.Values).OfType<T>().Distinct().ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // No device: the mouse is the only pointer; a test moves it (mousePosition) and presses it (SetMouseButton).
    public static class Input
    {
        private static readonly Dictionary<int, int[]> buttons = new Dictionary<int, int[]>();

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return 0; } }
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        // Holds or releases a mouse button from now on; GetMouseButtonDown/Up answer true in the frame that follows.
        public static void SetMouseButton(int button, bool pressed)
        {
            int[] state;
            if (!buttons.TryGetValue(button, out state))
                buttons[button] = state = new[] { 0, -1, -1 };
            if ((state[0] == 1) == pressed)
                return;
            state[0] = pressed ? 1 : 0;
            state[pressed ? 1 : 2] = Time.frameCount + 1;
        }

        private static int[] State(int button)
        {
            int[] state;
            return buttons.TryGetValue(button, out state) ? state : new[] { 0, -1, -1 };
        }

        public static bool GetMouseButton(int button) { return State(button)[0] == 1; }
        public static bool GetMouseButtonDown(int button) { return State(button)[1] == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return State(button)[2] == Time.frameCount; }

        internal static void Clear()
        {
            buttons.Clear();
            mousePosition = Vector3.zero;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;
        public SpaceAttribute() { height = 8f; }
        public SpaceAttribute(float height) { this.height = height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : PropertyAttribute
    {
        public readonly int minLines, maxLines;
        public TextAreaAttribute() { minLines = 3; maxLines = 3; }
        public TextAreaAttribute(int minLines, int maxLines) { this.minLines = minLines; this.maxLines = maxLines; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
            : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
