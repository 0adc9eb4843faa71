/*
 * Builds the game's scenes in code. Register maps each scene name to an action that creates that
 * scene's objects, then registers the chosen first scene ahead of the kernel scene with
 * SceneManager. Make is the shared helper: it creates a named object, parents it and adds
 * components. The kernel builder uses Make to lay out the uFrame kernel with its loaders, services
 * and scene loaders, and SettingToggle uses it to build a toggle tied to one setting ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.Kernel;
using Draterex;
using DarkTonic.MasterAudio;

namespace Example
{
    // The scenes Unity would load, built in code with the inspector values the scripts read.
    public static partial class Scenes
    {
        public const string Menu = "MenuScene";
        public const string Race = "RaceScene";

        // Registered in build order: the first scene is index 0 (what Application.LoadLevel(0)
        // loads), then the kernel scene and the others.
        public static void Register(string first)
        {
            // scenes[first] below throws KeyNotFoundException unless first is one of these five
            // names. The loop afterwards registers first a second time along with the rest.
            var scenes = new Dictionary<string, Action> { { Menu, MenuScene }, { Race, RaceScene }, { Chase, ChaseScene },
                { Victory, () => EndScene("Victory") }, { Loss, () => EndScene("Loss") } };
            SceneManager.Register(first, scenes[first]);
            SceneManager.Register(Game.KernelScene, Kernel);
            foreach (var scene in scenes) SceneManager.Register(scene.Key, scene.Value);
        }

        public static GameObject Make(string name, Transform parent = null, params Type[] components)
        {
            var go = new GameObject(name);
            // SetParent with worldPositionStays false keeps the new object's identity local
            // transform, so it starts at the parent's origin.
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        // The kernel scene: the uFrame kernel with every system loader of the game.
        static void Kernel()
        {
            var kernel = Make("Kernel", null, typeof(uFrameKernel));
            Make("Systems", kernel.transform, typeof(GameCoreLoader), typeof(SettingsSystemLoader), typeof(MenuSystemLoader), typeof(InputSystemLoader), typeof(CameraSystemLoader), typeof(LevelSelectSystemLoader), typeof(ScoreSystemLoader), typeof(PRallyGameCoreLoader), typeof(CarsLoader), typeof(CharacterSystemLoader));
            Make("Ads", kernel.transform, typeof(AdSystemLoader));
            var services = Make("Services", kernel.transform, typeof(ValueLoaderService), typeof(LevelSelectService), typeof(ScoreService), typeof(StatService), typeof(InputService), typeof(SettingsService), typeof(MenuService), typeof(CarFactory), typeof(CollectableItemFactory));
            // This is set on the component just added to the Services object, and it is the only
            // component value the kernel builder changes.
            services.GetComponent<ScoreService>().useLeaderboards = true;
            Make("SceneLoaders", kernel.transform, typeof(MenuSceneLoader), typeof(ChaseSceneLoader));
            // MasterAudio is created at the scene root, not under the kernel object.
            Make("MasterAudio", null, typeof(MasterAudio));
        }

        static void SettingToggle(GameObject parent, string name, string settingID)
        {
            var toggle = Make(name, parent.transform, typeof(Toggle), typeof(SettingToggle));
            toggle.GetComponent<SettingToggle>().settingID = settingID;
        }
    }
}
