// Stand-in for Unity's small static services: Time (real clock), Input (the `key` device line; a touch as mouse button 0), Debug (stdout),
// Application (Android, paths beside the executable, Quit ends the loop), Screen, SystemInfo, LayerMask, Gizmos and
// GUI (editor drawing: nothing is drawn), the inspector attributes and enums the scripts name.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal const float fixedDeltaTime = 0.02f, maximumDeltaTime = 0.3333333f;
        static Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame;
        static float fixedAccumulator, timeValue, deltaValue, fixedTimeValue;
        static bool inFixed;

        public static float time { get { return inFixed ? fixedTimeValue : timeValue; } }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : deltaValue; } }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Reset()
        {
            clock = Stopwatch.StartNew();
            lastFrame = 0; fixedAccumulator = 0f; inFixed = false;
            timeValue = deltaValue = fixedTimeValue = 0f;
            timeScale = 1f;
        }
        internal static void BeginFrame()
        {
            double now = clock.Elapsed.TotalSeconds;
            deltaValue = (float)Math.Min(now - lastFrame, maximumDeltaTime) * timeScale;
            lastFrame = now;
            timeValue += deltaValue;
            fixedAccumulator += deltaValue;
        }
        internal static bool TakeFixedStep()
        {
            if (fixedAccumulator < fixedDeltaTime) return false;
            fixedAccumulator -= fixedDeltaTime;
            fixedTimeValue += fixedDeltaTime;
            inFixed = true;
            return true;
        }
        internal static void EndFixedStep() { inFixed = false; }
    }

    public static class Input
    {
        static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static Vector3? pendingTouch;
        static bool mouseDown, mouseUp;
        static Vector3 mouse;
        internal static void Reset() { lock (pending) { pending.Clear(); pendingTouch = null; } down.Clear(); mouseDown = mouseUp = false; mouse = Vector3.zero; }
        internal static void Press(KeyCode key) { lock (pending) pending.Add(key); }
        internal static void Touch(Vector3 position) { lock (pending) pendingTouch = position; }
        internal static void BeginFrame()
        {
            lock (pending)
            {
                down = pending; pending = new HashSet<KeyCode>();
                mouseUp = mouseDown; mouseDown = pendingTouch.HasValue;
                if (mouseDown) mouse = pendingTouch.Value;
                pendingTouch = null;
            }
        }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        // The device has a touch screen: a touch is also reported as mouse button 0 (Input.simulateMouseWithTouches),
        // down for the frame after EngineLoop.Touch at the touch's screen point, up the frame after that.
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static Vector3 mousePosition { get { return mouse; } }
    }

    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string prefix, object message)
        {
            lock (gate) Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath
        {
            get
            {
                string p = Path.Combine(Environment.CurrentDirectory, "persistentDataPath");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static SystemLanguage systemLanguage
        {
            get
            {
                // The language comes from the process culture, not the device setting. Any culture
                // not starting with "zh" reports English, where Unity would report that language.
                string lang = System.Globalization.CultureInfo.CurrentCulture.Name;
                if (lang.StartsWith("zh")) return lang.Contains("TW") || lang.Contains("HK") || lang.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                return SystemLanguage.English;
            }
        }
        public static void Quit() { EngineLoop.quitRequested = true; }
        /// <summary>
        /// Only logs the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        internal const int width = 1280, height = 720;
        /// <summary>
        /// Only stores the value; nothing here keeps a display awake as Unity's NeverSleep does.
        /// </summary>
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SystemInfo
    {
        // Stable across restarts, like a phone's id.
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName))).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public struct LayerMask
    {
        // The built-in layers and the project's own: "item" (user layer 8), what a seeker taps.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "item" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    // Editor drawing: nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class GUIStyleState { public Color textColor { get; set; } }
    public class GUIStyle { public GUIStyleState normal { get; } = new GUIStyleState(); }
    public class GUISkin : Object { public GUIStyle label { get; } = new GUIStyle(); }
    public static class GUI { public static GUISkin skin { get; } = new GUISkin(); }
    public static class GUILayout { public static void Label(string text, params object[] options) { } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
