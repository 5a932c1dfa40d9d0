// Stand-in for Unity's static services: Time, Debug, Application, Screen, SleepTimeout,
// PlayerPrefs (kept in a file under Application.persistentDataPath), and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// These static services are simulated in memory and on the console. Time advances only when
    /// Engine calls BeginFrame and FixedStep, and Debug and Application write lines to standard
    /// output. PlayerPrefs keeps a typed dictionary, reloads it when the data path changes and
    /// rewrites it as JSON.
    /// </summary>
    public static class Time
    {
        static float s_DeltaTime, s_UnscaledDeltaTime, s_Time, s_UnscaledTime, s_FixedTime;
        internal static bool s_InFixed;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }
        /// <summary>
        /// Unlike Unity's wall clock, this is the sum of the unscaled frame times given to
        /// BeginFrame, so it stands still between frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            s_UnscaledDeltaTime = dt;
            s_UnscaledTime += dt;
            s_DeltaTime = dt * timeScale;
            s_Time += s_DeltaTime;
        }
        internal static void FixedStep() { s_FixedTime += fixedDeltaTime; }
        internal static void Reset()
        {
            s_DeltaTime = s_UnscaledDeltaTime = s_Time = s_UnscaledTime = s_FixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            Application.Report(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        static void Write(LogType type, object message) { Application.Report(message == null ? "Null" : message.ToString(), "", type); }
    }

    public static class Application
    {
        /// <summary>Whether Debug.Log lines are printed (errors and exceptions always are).</summary>
        public static bool printLogs = true;

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception || type == LogType.Error || type == LogType.Assert)
                Console.WriteLine((type == LogType.Exception ? "exception: " : "error: ") + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
            else if (printLogs)
                Console.WriteLine("log: " + condition);
        }

        public static string persistentDataPath
        {
            get
            {
                // Unity gives a fixed per-platform folder. Here the PERSISTENT_DATA_PATH variable
                // picks it, or else a data folder in the working directory, created on each read.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string version { get { return "1.0"; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// This prints the address instead of opening it, and Quit below only raises
        /// Engine.QuitRequested for the host rather than closing the player.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit() { Console.WriteLine("application quit"); Engine.QuitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1920 by 1080 whatever the window, where Unity reports the real screen
        /// size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (s_Values != null && file == s_File) return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                        s_Values[p.Key] = p.Value[0] == "int" ? int.Parse(p.Value[1], CultureInfo.InvariantCulture)
                            : p.Value[0] == "float" ? float.Parse(p.Value[1], CultureInfo.InvariantCulture) : (object)p.Value[1];
                return s_Values;
            }
        }
        internal static void Reload() { s_Values = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        /// <summary>
        /// Every set writes the whole file at once, where Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void Save()
        {
            var json = new Dictionary<string, string[]>();
            foreach (var p in Values)
                json[p.Key] = new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, CultureInfo.InvariantCulture) };
            File.WriteAllText(s_File, JsonSerializer.Serialize(json));
        }
        /// <summary>All keys and values, for the host's prefs command.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return new SortedDictionary<string, object>(Values); } }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class ColorUsageAttribute : PropertyAttribute
    {
        public ColorUsageAttribute(bool showAlpha) { }
        public ColorUsageAttribute(bool showAlpha, bool hdr, float minBrightness, float maxBrightness, float minExposureValue, float maxExposureValue) { }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
