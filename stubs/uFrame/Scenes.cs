// Replacement for uFrame's scene management: LoadSceneCommand and UnloadSceneCommand load and
// unload through the Unity stand-in's SceneManager; a loaded scene's Scene component gets the
// settings it was loaded with, and the kernel's SceneLoader for its type runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public interface ISceneSettings { }

    public class SceneSettings<TScene> : ISceneSettings where TScene : Scene { }

    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
        public ISceneSettings Settings { get; set; }
    }

    public class UnloadSceneCommand
    {
        public string SceneName { get; set; }
    }

    // The root component of a game scene.
    public class Scene : uFrameComponent
    {
        public ISceneSettings _SettingsObject;
        public virtual string DefaultKernelScene { get { return null; } }
        public string Name { get { return gameObject.scene.name; } }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            SceneLoaders.SceneStarted(this);
        }
    }

    public interface ISceneLoader
    {
        Type SceneType { get; }
        IEnumerator Load(Scene scene, Action<float, string> progressDelegate);
        IEnumerator Unload(Scene scene, Action<float, string> progressDelegate);
    }

    // Sits on the kernel beside the system loaders; runs when a scene of its type loads or unloads.
    public class SceneLoader<TScene> : MonoBehaviour, ISceneLoader where TScene : Scene
    {
        public Type SceneType { get { return typeof(TScene); } }
        public IEnumerator Load(Scene scene, Action<float, string> progressDelegate) { return LoadScene((TScene)scene, progressDelegate); }
        public IEnumerator Unload(Scene scene, Action<float, string> progressDelegate) { return UnloadScene((TScene)scene, progressDelegate); }
        protected virtual IEnumerator LoadScene(TScene scene, Action<float, string> progressDelegate) { yield break; }
        protected virtual IEnumerator UnloadScene(TScene scene, Action<float, string> progressDelegate) { yield break; }
    }

    // The kernel's part in scene changes.
    public static class SceneLoaders
    {
        static readonly Dictionary<string, ISceneSettings> pending = new Dictionary<string, ISceneSettings>();

        internal static void Listen(uFrameKernel kernel)
        {
            pending.Clear();
            kernel.OnKernelEvent<LoadSceneCommand>(cmd =>
            {
                pending[cmd.SceneName] = cmd.Settings;
                SceneManager.LoadScene(cmd.SceneName, LoadSceneMode.Additive);
            });
            kernel.OnKernelEvent<UnloadSceneCommand>(cmd => Run(Unload(cmd.SceneName)));
        }

        // A coroutine, as in uFrame: it goes on a frame later, so the handlers of the commands
        // published with the unload still find the scene's objects.
        static IEnumerator Unload(string sceneName)
        {
            yield return null;
            var root = UnityEngine.Object.FindObjectsOfType<Scene>().FirstOrDefault(s => s.Name == sceneName);
            var loader = root == null ? null : For(root);
            if (loader != null) yield return loader.Unload(root, null);
            SceneManager.UnloadScene(sceneName);
        }

        static ISceneLoader For(Scene scene)
        {
            return uFrameKernel.Instance == null ? null
                : uFrameKernel.Instance.GetComponentsInChildren<ISceneLoader>().FirstOrDefault(l => l.SceneType.IsInstanceOfType(scene));
        }

        static void Run(IEnumerator routine)
        {
            if (routine != null) uFrameKernel.Instance.StartCoroutine(routine);
        }

        internal static void SceneStarted(Scene scene)
        {
            ISceneSettings settings;
            if (pending.TryGetValue(scene.Name, out settings))
            {
                pending.Remove(scene.Name);
                if (settings != null) scene._SettingsObject = settings;
            }
            var loader = For(scene);
            if (loader != null) uFrameKernel.Instance.StartCoroutine(AfterStarts(loader, scene));
        }

        // Goes on after this frame's Starts, once the scene's views have bound, and runs the loader.
        static IEnumerator AfterStarts(ISceneLoader loader, Scene scene)
        {
            yield return null;
            yield return loader.Load(scene, null);
        }
    }
}
