// Stand-in for UnityEngine.SceneManagement: scenes are built in code by builders the host
// registers by name; a load runs at the start of the next frame, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Keeps registered scene builders, the list of loaded scene names and a queue of deferred
    /// loads, which the host drains with RunPending. LoadNow unloads everything for Single mode,
    /// runs the builder with LoadingSceneName set, marks the scene loaded and active, and then
    /// wakes each object the builder created.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string _name;
        internal Scene(string name) { _name = name; }
        public string name { get { return _name; } }
        public bool isLoaded { get { return _name != null && SceneManager.loaded.Contains(_name); } }
    }

    public static class SceneManager
    {
        internal static readonly List<string> order = new List<string>();
        internal static readonly List<string> loaded = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Action> pending = new List<Action>();
        static string active;
        internal static string LoadingSceneName;
        internal static bool Building;

        internal static void Reset()
        {
            order.Clear(); loaded.Clear(); pending.Clear(); active = null; LoadingSceneName = null;
        }

        // Host hook: the code that builds the scene's objects, as the scene file would hold them.
        public static void Register(string name, Action build)
        {
            if (!order.Contains(name)) order.Add(name);
            builders[name] = build;
        }

        public static Scene GetActiveScene() { return new Scene(active); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            active = scene.name;
            return true;
        }
        public static Scene GetSceneByName(string name) { return new Scene(loaded.Contains(name) ? name : null); }

        public static void LoadScene(int index) { LoadScene(order[index]); }
        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
        public static void LoadScene(string name, LoadSceneMode mode) { pending.Add(() => LoadNow(name, mode)); }

        internal static void RunPending()
        {
            while (pending.Count > 0)
            {
                var p = pending[0];
                pending.RemoveAt(0);
                p();
            }
        }

        public static void LoadNow(string name, LoadSceneMode mode)
        {
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
                foreach (var s in loaded.ToList()) UnloadScene(s);
            var before = new HashSet<GameObject>(GameObject.All);
            var outer = LoadingSceneName;
            LoadingSceneName = name;
            Building = true;
            try { build(); }
            finally { Building = false; LoadingSceneName = outer; }
            loaded.Add(name);
            if (mode == LoadSceneMode.Single || active == null) { active = name; Host.LevelLoaded(); }
            foreach (var go in GameObject.All.Where(g => !before.Contains(g)).ToList())
                foreach (var c in go.components.ToList())
                    go.Awaken(c);
            Debug.Log("Scene loaded: " + name);
        }

        public static bool UnloadScene(string name)
        {
            if (!loaded.Remove(name)) return false;
            foreach (var go in GameObject.All.Where(g => g.transform.parent == null && g.sceneName == name).ToList())
                go.DestroyTree();
            if (active == name) active = loaded.LastOrDefault();
            Debug.Log("Scene unloaded: " + name);
            return true;
        }
        public static bool UnloadScene(Scene scene) { return UnloadScene(scene.name); }
    }
}
