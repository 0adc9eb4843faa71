// Stand-in for UnityEngine's runtime services: Time, Input (set by the host), Debug (to standard
// output), Application, Resources (TextAssets from the output's Resources/ folder), Screen, yield
// instructions, inspector attributes and a few asset types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Serves engine services from values the host sets or from fixed defaults. Time derives
    /// deltaTime from Host.InFixedStep and the host's frame length, Input answers from tables the
    /// host fills, and Resources reads files from disk.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return Host.InFixedStep ? fixedDeltaTime * timeScale : Host.FrameLength * timeScale; } }
        public static float unscaledDeltaTime { get { return Host.FrameLength; } }
        public static float fixedDeltaTime = 1f / 64;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - Host.LevelLoadTime; } }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();
        /// <summary>
        /// An axis or button the host never set gives 0 or false here, whereas Unity throws an
        /// ArgumentException for names missing from the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Out.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogError(object message) { Host.Out.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Host.Out.WriteLine("Exception: " + e); }
    }

    public static class Application
    {
        /// <summary>
        /// This is a fixed relative folder name, unlike Unity, which gives an absolute path that
        /// depends on the platform.
        /// </summary>
        public static string persistentDataPath = "save";
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        public override string ToString() { return text; }
    }

    public class Material : Object { }

    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Object Load(string path) { return Load<Object>(path); }
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in new[] { ".json", ".txt", ".bytes", "" })
                {
                    var file = Path.Combine(Root, path + ext);
                    if (File.Exists(file)) return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            // Any Material path yields a new named Material whether or not a file exists, where
            // Unity returns null for a missing asset.
            if (typeof(T) == typeof(Material)) return (T)(Object)new Material { name = Path.GetFileName(path) };
            return null;
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [Serializable]
    public class AnimationCurve
    {
        readonly float[] xs, ys;
        AnimationCurve(float[] xs, float[] ys) { this.xs = xs; this.ys = ys; }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new[] { timeStart, timeEnd }, new[] { valueStart, valueEnd });
        }
        public float Evaluate(float t)
        {
            if (t <= xs[0]) return ys[0];
            if (t >= xs[1]) return ys[1];
            return ys[0] + (ys[1] - ys[0]) * (t - xs[0]) / (xs[1] - xs[0]);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
