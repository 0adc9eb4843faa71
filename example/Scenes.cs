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
            var scenes = new Dictionary<string, Action> { { Menu, MenuScene }, { Race, RaceScene }, { Chase, ChaseScene } };
            SceneManager.Register(first, scenes[first]);
            SceneManager.Register(Game.KernelScene, Kernel);
            foreach (var scene in scenes) SceneManager.Register(scene.Key, scene.Value);
        }

        public static GameObject Make(string name, Transform parent = null, params Type[] components)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        // The kernel scene: the uFrame kernel with every system loader of the game.
        static void Kernel()
        {
            var kernel = Make("Kernel", null, typeof(uFrameKernel));
            Make("Systems", kernel.transform, typeof(GameCoreLoader), typeof(SettingsSystemLoader), typeof(MenuSystemLoader), typeof(InputSystemLoader), typeof(CameraSystemLoader), typeof(LevelSelectSystemLoader), typeof(ScoreSystemLoader));
            Make("Ads", kernel.transform, typeof(AdSystemLoader));
            var services = Make("Services", kernel.transform, typeof(ValueLoaderService), typeof(LevelSelectService), typeof(ScoreService), typeof(StatService), typeof(InputService), typeof(SettingsService), typeof(MenuService));
            services.GetComponent<ScoreService>().useLeaderboards = true;
            Make("SceneLoaders", kernel.transform, typeof(MenuSceneLoader));
            Make("MasterAudio", null, typeof(MasterAudio));
        }

        static void SettingToggle(GameObject parent, string name, string settingID)
        {
            var toggle = Make(name, parent.transform, typeof(Toggle), typeof(SettingToggle));
            toggle.GetComponent<SettingToggle>().settingID = settingID;
        }

        static void RaceScene()
        {
            var race = Make("Race");
            Make("GameCore", race.transform, typeof(GameCoreView));
            CameraRig(race);
            RaceMenus(race);
        }

        // The race camera: follows its target from above (or, while tracking, the tracking camera's
        // target), fits the screen orientation, shakes on demand; the FPS text and the left/right
        // steering buttons sit on the HUD canvas.
        static void CameraRig(GameObject race)
        {
            var target = Make("CameraTarget", race.transform, typeof(WorldObjectView));
            var rig = Make("CameraRig", race.transform);
            var follow = rig.AddComponent<CameraFollow>();
            follow.target = target.transform;
            follow.height = 45;
            follow.distance = 30;
            rig.AddComponent<TrackingCameraView>()._followOffset = new Vector3(0, 45, -30);
            var shake = Make("Shake", rig.transform, typeof(CameraShake));
            var cam = Make("Camera", shake.transform, typeof(CameraOrientation));
            cam.GetComponent<CameraOrientation>().cameraZoom = 30f;
            var canvas = Make("HUDCanvas", race.transform, typeof(Canvas));
            Make("FPS", canvas.transform, typeof(FPSShow));
            foreach (var side in new[] { "Left", "Right" })
                Make(side, canvas.transform, typeof(EventTrigger), typeof(InputButtonView)).GetComponent<InputButtonView>().Identifier = side;
        }
    }
}
