// Stand-in for the Unity engine's services: Time, Input (state that the host sets), Debug (logs kept for
// the host to read), Application, Resources (a registry the host fills), SceneManager, WWW and the inspector
// attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta;
        internal static bool inFixed;
        public static float time { get; private set; }
        public static float deltaTime => inFixed ? fixedDeltaTime : scaledDelta;
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            scaledDelta = dt * timeScale;
            time += scaledDelta;
        }
        internal static void ResetClock()
        {
            time = realtimeSinceStartup = scaledDelta = unscaledDeltaTime = 0;
            frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f; inFixed = false;
        }
    }

    /// <summary>
    /// Members are numbered in order from zero rather than with Unity's values (there Space is 32),
    /// so only the names carry across.
    /// </summary>
    public enum KeyCode { None, Escape, Space, Return, Backspace, A, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

    /// <summary>Input as the host sets it: buttons held, pressed or released this frame, axes and the pointer.</summary>
    public static class Input
    {
        static HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && held.Add(button)) down.Add(button);
            if (!pressed && held.Remove(button)) up.Add(button);
        }
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && keys.Add(key)) keysDown.Add(key);
            if (!pressed) keys.Remove(key);
        }
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetMouseButton(int b) => held.Contains(b);
        public static bool GetMouseButtonDown(int b) => down.Contains(b);
        public static bool GetMouseButtonUp(int b) => up.Contains(b);
        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

        internal static void EndFrame() { down.Clear(); up.Clear(); keysDown.Clear(); }
        internal static void ResetAll() { held.Clear(); EndFrame(); keys.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
    }

    /// <summary>The console: every message is kept, errors and exceptions also in Host.Errors.</summary>
    public static class Debug
    {
        public static List<string> Messages { get; } = new List<string>();
        public static void Log(object message) => Messages.Add(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogError(object message) { Messages.Add("Error: " + message); Host.Errors.Add(message?.ToString()); }
        public static void LogException(Exception e) { Messages.Add("Exception: " + e); Host.Errors.Add(e.ToString()); }
    }

    public static class Application
    {
        static string dataPath;
        /// <summary>A folder the host may set; by default one under the system's temp folder.</summary>
        public static string persistentDataPath
        {
            // Unity's persistentDataPath cannot be set, but here the host may set it, and each
            // read creates the folder.
            get
            {
                if (dataPath == null) dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GameSaves");
                System.IO.Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }
        public static bool isQuitting { get; internal set; }
        /// <summary>
        /// This only raises isQuitting and the process keeps running, where a built Unity player
        /// would close.
        /// </summary>
        public static void Quit() => isQuitting = true;
    }

    /// <summary>Assets by path: the host registers what Resources.LoadAll returns.</summary>
    public static class Resources
    {
        static Dictionary<string, List<Object>> byPath = new Dictionary<string, List<Object>>();
        public static void Register(string path, params Object[] assets)
        {
            if (!byPath.TryGetValue(path, out var l)) byPath[path] = l = new List<Object>();
            l.AddRange(assets);
        }
        internal static void Clear() => byPath.Clear();
        public static T[] LoadAll<T>(string path) where T : Object =>
            byPath.TryGetValue(path, out var l) ? l.OfType<T>().ToArray() : new T[0];
        public static Object[] LoadAll(string path) => LoadAll<Object>(path);
    }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A web request; this machine has no network, so every request answers with an error.</summary>
    public class WWW : CustomYieldInstruction
    {
        public string url { get; }
        public string text => "";
        public string error => "no network";
        public bool isDone => true;
        public WWW(string url) { this.url = url; }
        public override bool keepWaiting => false;
    }

    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public Type type; public RequireComponent(Type t) { type = t; } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string activeName = "Main";
        public static Scene GetActiveScene() => new Scene { name = activeName };
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
        /// <summary>
        /// The index is passed on as a scene name made of its digits. GetActiveScene reports
        /// buildIndex 0 for every scene, unlike Unity, which loads and reports by build index.
        /// </summary>
        public static void LoadScene(int index) => Host.LoadScene(index.ToString());
    }
}
