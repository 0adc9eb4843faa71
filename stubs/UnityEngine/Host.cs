// Host hooks of the Unity stand-in: what the Unity player does around the game's scripts. The
// host (the example, or a test) steps frames, sets input and delivers physics and pointer events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        public static TextWriter Out = Console.Out;
        public static float FrameLength = 1f / 64;
        public static bool QuitRequested;
        internal static bool InFixedStep;
        internal static float LevelLoadTime;
        static float fixedAccumulator;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Timed> timers = new List<Timed>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Func<bool>> updateTicks = new List<Func<bool>>(), fixedTicks = new List<Func<bool>>();

        // Hooks for frame-driven code outside MonoBehaviours (UniRx's sources, LeanTween's tweens):
        // called after each Update, or each fixed step, until they return false.
        public static void EveryUpdate(Func<bool> tick) { updateTicks.Add(tick); }
        public static void EveryFixedUpdate(Func<bool> tick) { fixedTicks.Add(tick); }
        static void Tick(List<Func<bool>> ticks) { foreach (var t in ticks.ToList()) if (!t()) ticks.Remove(t); }

        class Timed
        {
            public float due; public bool scaled; public Action action; public object owner;
        }

        // Clears every object, timer and input of an earlier run (tests start each game anew).
        public static void Reset()
        {
            foreach (var go in GameObject.All.ToList()) go.DestroyTree();
            GameObject.All.Clear();
            behaviours.Clear(); timers.Clear(); updateTicks.Clear(); fixedTicks.Clear();
            Input.axes.Clear(); Input.buttonsDown.Clear(); Input.touches.Clear();
            Time.time = 0; Time.realtimeSinceStartup = 0; Time.timeScale = 1f;
            LevelLoadTime = 0; fixedAccumulator = 0; QuitRequested = false;
            Random.InitState(1);
            SceneManagement.SceneManager.Reset();
        }

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void LevelLoaded() { LevelLoadTime = Time.time; }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name, args), out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        // Calls a message method by name as Unity does (private or public, with or without its one
        // argument); returns whether the component has it.
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = arg == null ? FindMethod(mb.GetType(), name, 0) : null;
            object[] args = null;
            if (m == null && (m = FindMethod(mb.GetType(), name, 1)) != null) args = new[] { arg };
            if (m == null) m = FindMethod(mb.GetType(), name, 0);
            return m != null && Invoke(mb, m, args);
        }

        static bool Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var result = m.Invoke(mb, args);
                if (result is IEnumerator e && !mb.destroyed) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void Schedule(float delay, bool scaled, Action action, object owner = null)
        {
            timers.Add(new Timed { due = (scaled ? Time.time : Time.realtimeSinceStartup) + delay, scaled = scaled, action = action, owner = owner });
            if (delay <= 0 && !scaled) RunDue();
        }

        static void RunDue()
        {
            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t) || t.due > (t.scaled ? Time.time : Time.realtimeSinceStartup) + 1e-5f) continue;
                timers.Remove(t);
                if (t.owner is Object o && o == null) continue;
                t.action();
            }
        }

        // Runs a coroutine until its next yield; what it yields decides when it goes on.
        internal static void Step(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                if (co.owner == null) { co.done = true; break; }
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) co.waitingFor = Time.time + w.seconds;
                else co.waitingFor = y;
                return;
            }
            co.done = true;
            co.owner?.coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            var w = co.waitingFor;
            if (w is float due) return Time.time + 1e-5f >= due;
            if (w is Coroutine other) return other.done;
            return true;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.ToList().Where(b => !b.destroyed && b.isActiveAndEnabled);
        }

        static void RunStarts()
        {
            foreach (var b in Live())
                if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
        }

        // One frame of the player loop: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate.
        public static void Frame()
        {
            Time.realtimeSinceStartup += FrameLength;
            SceneManagement.SceneManager.RunPending();
            RunStarts();
            fixedAccumulator += FrameLength * Time.timeScale;
            InFixedStep = true;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (var b in Live()) if (b.started) Call(b, "FixedUpdate");
                Tick(fixedTicks);
            }
            InFixedStep = false;
            Time.time += FrameLength * Time.timeScale;
            RunStarts();
            foreach (var b in Live()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update");
            Tick(updateTicks);
            foreach (var b in behaviours.ToList())
                foreach (var co in b.coroutines.ToList())
                    if (!co.done && Ready(co)) Step(co);
            RunDue();
            foreach (var b in Live()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "LateUpdate");
            Input.buttonsDown.Clear();
        }

        public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void PressButton(string name) { Input.buttonsDown.Add(name); }
        public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }

        // Finds an object by path from its scene root ("Root/Child/Grandchild"), active or not.
        public static GameObject Find(string path)
        {
            var parts = path.TrimStart('/').Split('/');
            foreach (var root in GameObject.All.Where(g => g.transform.parent == null).ToList())
            {
                if (root.name != parts[0]) continue;
                var t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // Calls the method on the first of the object's components that has it with that many
        // parameters, as a Button's OnClick, an animation event or another script does; each typed
        // argument is converted to its parameter's type.
        public static bool Send(GameObject go, string method, params string[] args)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                var m = FindMethod(mb.GetType(), method, args.Length);
                if (m != null) return Invoke(mb, m, m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
            }
            return false;
        }

        // A typed argument as a parameter: an object path, a colour name, "x,y,z", a number or text.
        static object Parse(string s, Type type)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (type == typeof(GameObject)) return Find(s);
            if (type == typeof(Transform)) return Find(s).transform;
            if (type == typeof(Color)) return typeof(Color).GetProperty(s).GetValue(null);
            if (type == typeof(Vector3)) { var v = s.Split(',').Select(x => float.Parse(x, culture)).ToArray(); return new Vector3(v[0], v[1], v[2]); }
            if (type.IsEnum) return Enum.Parse(type, s);
            return type == typeof(object) ? s : Convert.ChangeType(s, type, culture);
        }

        public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
    }
}
