// Stand-in for the Unity engine (UnityEngine.dll): Time, PlayerPrefs, Debug, Application, Screen, Resources, Input, attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Time advances by EngineLoop.FrameSeconds each frame.
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float seconds)
        {
            frameCount++;
            deltaTime = seconds;
            time += deltaTime;
        }

        internal static void Clear()
        {
            time = deltaTime = 0f;
            frameCount = 0;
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

    // Messages go to EngineLoop.LogEntries and (EngineLoop.EchoLog) the Console.
    public static class Debug
    {
        private static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            EngineLoop.AddLog(type, text);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is dropped, whereas Unity links the message to it so the Editor can
        /// select that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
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
        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static string identifier { get; set; }
        public static bool isEditor { get; set; }
        public static string version { get; set; }

        // The URLs the game asked to open.
        public static readonly List<string> OpenedUrls = new List<string>();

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
            OpenedUrls.Clear();
        }

        /// <summary>
        /// Nothing opens here: the URL is recorded and logged, whereas Unity hands it to the
        /// system's browser or handler.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// This does nothing here, so the loop keeps running, whereas Unity shuts the player down.
        /// </summary>
        public static void Quit()
        {
        }
    }

    // Settable stand-ins for what the device reports.
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "stand-in-device-0001";
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable here with these defaults, whereas Unity's Screen.width and
        /// Screen.height are read-only and report the window's size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    // Assets by path, as Unity's Resources folders hold them. Resources.Register adds one (the stand-in's hook).
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            assets[Normalize(path)] = asset;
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
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    // No device: the mouse is the only pointer; a test moves it (mousePosition) and presses it (SetMouseButton).
    public static class Input
    {
        private static readonly HashSet<int> pressed = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        // Holds or releases a mouse button from now on.
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
                pressed.Add(button);
            else
                pressed.Remove(button);
        }

        public static bool GetMouseButton(int button) { return pressed.Contains(button); }

        internal static void Clear()
        {
            pressed.Clear();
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

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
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
