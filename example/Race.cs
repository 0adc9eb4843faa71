/*
 * Builds the race scene: first the root and game core view, then the camera rig, the race's menus
 * and the object pools, in that order. RaceMenus finds HUDCanvas and CameraRig/ZoomPan by path, so
 * CameraRig must have run first; RaceMenus also adds the score sliders to the core view made here.
 * Ring positions come from Points, and pools with their inactive template objects come from Pool
 * and Prefab. Both car templates get the same setup from Car. The number of powerup spots is read
 * from the Settings/Levels resource when the scene is built.
 */
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using ParticlePlayground;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Draterex;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene names of the victory and loss end scenes.
        /// </summary>
        public const string Victory = "EndSceneVictory";
        public const string Loss = "EndSceneLoss";

        // The race: the game core view with the track's waypoints, spawn points and powerup spots,
        // the camera rig, the race's menus (pre-race with the girl models and the start button,
        // the HUD with score bars, skill button and target indicator, pause, results), and the
        // pools of the cars, the girl, the indicator icons, the effects and the powerups.
        static void RaceScene()
        {
            var race = Make("Race");
            // The menu stack starts with "PreRace", the identifier of the pre-race sub-menu that
            // RaceMenus makes.
            race.AddComponent<ChaseScene>().Settings = new ChaseSceneSettings { MenuStack = { "PreRace" } };
            var core = Make("GameCore", race.transform).AddComponent<PRallyGameCoreView>();
            core.OverrideViewModel = true;
            core._AICount = 3;
            core._PowerupsMax = 2;
            core._PowerupSpawnTime = 4;
            core._StartWithPowerup = true;
            core.mapCenter = Make("MapCenter", race.transform).transform;
            // Four waypoints sit on a ring of radius 60 and six spawn points on a ring of radius
            // 30.
            core.waypoints = Points(race, "Waypoints", 4, 60);
            core.spawnPoints = Points(race, "SpawnPoints", 6, 30);
            // As many powerup spots as the most powerups a level of Levels.json allows.
            var levels = JSON.Parse(Resources.Load<TextAsset>("Settings/Levels").text)["Levels"];
            // The count is the largest max_powerups over all levels: levels allowing 1, 3 and 2
            // give three spots on a ring of radius 45. An empty Levels array makes Max throw
            // InvalidOperationException.
            core.powerupLocations = Points(race, "PowerupSpots", Enumerable.Range(0, levels.Count).Max(i => levels[i]["max_powerups"].AsInt), 45);
            CameraRig(race);
            // Must follow CameraRig, because the HUDCanvas and CameraRig/ZoomPan lookups inside
            // return null otherwise, and the GetComponent call on the missing camera would then
            // throw NullReferenceException.
            RaceMenus(race, core);
            RacePools(race);
        }

        // Objects in a ring around the map centre.
        static List<Transform> Points(GameObject race, string name, int count, float radius)
        {
            var parent = Make(name, race.transform);
            var points = new List<Transform>();
            for (int i = 0; i < count; i++)
            {
                // TrimEnd drops trailing s characters, so Waypoints gives Waypoint1, Waypoint2 and
                // so on.
                var point = Make(name.TrimEnd('s') + (i + 1), parent.transform).transform;
                // Each point is (0, 0, radius) turned about the Y axis by 360·i/count degrees,
                // computed in float. With count 4 and radius 60, i = 1 turns by 90 degrees and
                // lands near (60, 0, 0).
                point.position = Quaternion.Euler(0, 360f * i / count, 0) * new Vector3(0, 0, radius);
                points.Add(point);
            }
            return points;
        }

        // The race camera rig: it follows the tracking camera's target while tracking, and its
        // pan-zoom camera flies the intro; an overview camera follows its target from above, fits
        // the screen orientation and shakes on demand; the FPS text and the left/right steering
        // buttons sit on the HUD canvas.
        static void CameraRig(GameObject race)
        {
            var rig = Make("CameraRig", race.transform);
            rig.transform.position = new Vector3(0, 45, -30);
            // The rig starts at the same offset it follows with, (0, 45, -30).
            rig.AddComponent<TrackingCameraView>()._followOffset = new Vector3(0, 45, -30);
            var zoom = Make("ZoomPan", rig.transform, typeof(Camera)).AddComponent<CameraZoomPan>();
            zoom.waitTime = 0.5f;
            zoom.tweenTime = 1f;
            var target = Make("CameraTarget", race.transform, typeof(WorldObjectView));
            var overview = Make("Overview", race.transform);
            var follow = overview.AddComponent<CameraFollow>();
            follow.target = target.transform;
            follow.height = 45;
            follow.distance = 30;
            // Overview, Shake and Camera are nested, so a local offset on Shake moves the camera
            // on top of the position the follow sets.
            var shake = Make("Shake", overview.transform, typeof(CameraShake));
            var cam = Make("Camera", shake.transform, typeof(CameraOrientation));
            cam.GetComponent<CameraOrientation>().cameraZoom = 30f;
            var canvas = Make("HUDCanvas", race.transform, typeof(Canvas));
            Make("FPS", canvas.transform, typeof(FPSShow));
            foreach (var side in new[] { "Left", "Right" })
                Make(side, canvas.transform, typeof(EventTrigger), typeof(InputButtonView)).GetComponent<InputButtonView>().Identifier = side;
        }

        // The race's menus: the pre-race menu, the HUD, the pause menu (back to the menu scene,
        // restart) and the results, restored from the pre-race menu.
        static void RaceMenus(GameObject race, PRallyGameCoreView core)
        {
            Make("MenuManager", race.transform, typeof(MenuManagerView));
            var guard = Loading(race);

            var preRace = SubMenu<SubMenuView>(race, "PreRace", true);
            Sequence(preRace, new Vector2(0, 300), "Title");
            var girls = Make("Girls", preRace.transform, typeof(GirlSelect));
            // Three girl models, each with the same rotation setting of (0, 45, 0).
            for (int i = 0; i < 3; i++) Make("Girl" + i, girls.transform, typeof(PlayAnimation), typeof(CFX_AutoRotate)).GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 45, 0);
            var start = Make("Start", preRace.transform, typeof(EventTrigger), typeof(StartButtonView));
            // The button's OnClick starts the pre-race setup, then closes the pre-race menu: the
            // game is set up once it has closed.
            var setup = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
            // The listener ignores the event data and calls ExecutePreSetup on the Start button's
            // view.
            setup.callback.AddListener(_ => start.GetComponent<StartButtonView>().ExecutePreSetup());
            start.GetComponent<EventTrigger>().triggers.Add(setup);
            start.AddComponent<MenuTransitionView>().transitionType = MenuTransitionType.Close;
            start.AddComponent<ButtonSound>();
            // The Start button goes on the loading guard's list.
            guard.disableList.Add(start);

            var hud = SubMenu<GameHUDView>(race, "HUD", false);
            Sequence(hud, new Vector2(0, -100), "Scores");
            for (int i = 0; i < 4; i++)
                core.scoreSliders.Add(Make("Bar" + i, hud.transform.Find("Scores"), typeof(Slider)).GetComponent<Slider>());
            var skill = Make("Skill", hud.transform).AddComponent<SkillButtonView>();
            skill.Identifier = "Player 1";
            // Each child is named after its powerup type and shows that word as its text.
            foreach (var type in new[] { "Push", "Speed", "Steal" }) Make(type, skill.transform, typeof(Text)).GetComponent<Text>().text = type;
            ClickButton(skill.gameObject, null, skill.ExecuteActivatePowerup);
            // HUDCanvas comes from CameraRig, so the indicator lives on the HUD canvas rather than
            // in the HUD sub-menu.
            var indicator = Make("Indicator", race.transform.Find("HUDCanvas")).AddComponent<TargetIndicatorView>();
            Make("PowerupIcons", indicator.transform);
            Make("HeartIcons", indicator.transform);
            // The indicator gets the pan-zoom camera under the rig as its reference, found by
            // path.
            indicator.referenceCamera = race.transform.Find("CameraRig/ZoomPan").GetComponent<Camera>();
            TransitionButton(hud.gameObject, "Pause", MenuTransitionType.Replace, "Pause");

            var pause = SubMenu<MenuPauseView>(race, "Pause", false);
            Sequence(pause, new Vector2(0, 300), "Panel");
            TransitionButton(pause.gameObject, "Resume", MenuTransitionType.Replace, "Game");
            TransitionButton(pause.gameObject, "Menu", MenuTransitionType.Replace, Menu).GetComponent<MenuTransitionView>().sceneTransition = true;
            // Restart is built directly with ReloadButtonView instead of through TransitionButton,
            // so it has no transition type or target.
            Make("Restart", pause.transform, typeof(EventTrigger), typeof(ReloadButtonView), typeof(ButtonSound));

            var results = SubMenu<ResultScreenView>(race, "Results", false);
            Sequence(results, new Vector2(0, 300), "Table");
            // Table exists only after the Sequence call above, which makes it as a part.
            var table = results.transform.Find("Table").gameObject.AddComponent<ScoresView>();
            for (int i = 0; i < 4; i++)
            {
                var row = Make("Row" + i, table.transform);
                Make("Name", row.transform, typeof(Text));
                Make("Value", row.transform, typeof(Text));
                // Each row's Transform is stored, with its Name and Value texts as children.
                table.scoreTexts.Add(row.transform);
            }
            table.winText = Make("Winner", table.transform, typeof(Text)).GetComponent<Text>();
            Make("Restart", results.transform, typeof(EventTrigger), typeof(ReloadButtonView), typeof(ButtonSound));
            // Like the pause menu's Menu button, this targets the menu scene's name rather than a
            // sub-menu, with sceneTransition set.
            TransitionButton(results.gameObject, "Menu", MenuTransitionType.Replace, Menu).GetComponent<MenuTransitionView>().sceneTransition = true;
        }

        static SpawnPool Pool(GameObject race, string name)
        {
            var pool = Make(name, race.transform).AddComponent<SpawnPool>();
            pool.poolName = name;
            // The Prefabs holder is inactive, so the templates under it stay inactive in the
            // hierarchy.
            Make("Prefabs", pool.transform).SetActive(false);
            return pool;
        }

        static GameObject Prefab(SpawnPool pool, string name, params System.Type[] components)
        {
            // Depends on Pool having made the Prefabs child; the template is also added to the
            // pool's prefab list.
            var prefab = Make(name, pool.transform.Find("Prefabs"), components);
            pool.prefabs.Add(prefab.transform);
            return prefab;
        }

        static void RacePools(GameObject race)
        {
            var playground = Make("Playground", race.transform).AddComponent<PlaygroundC>();
            foreach (var name in new[] { "Hearts", "Sparks", "Stars", "Fizzle" })
                playground.particleSystems.Add(Make(name, playground.transform).AddComponent<PlaygroundParticlesC>());

            var vehicles = Pool(race, "Vehicles");
            Car(Prefab(vehicles, "PlayerCar"));
            // Both car templates get the same Car setup; only their names differ, and
            // CarValuesLoader is given that name.
            Car(Prefab(vehicles, "AIDriver"));

            var targets = Pool(race, "Targets");
            var girl = Prefab(targets, "Girl", typeof(Collider), typeof(GirlView));
            // The girl's collider is a trigger, as is the powerup's below.
            girl.GetComponent<Collider>().isTrigger = true;
            Prefab(targets, "FlyingGirl");

            var ui = Pool(race, "UI");
            foreach (var icon in new[] { "HeartTarget", "PowerupTarget" })
            {
                var prefab = Prefab(ui, icon, typeof(RectTransform));
                Make("Image", prefab.transform, typeof(RectTransform), typeof(Image));
                Make("Distance", prefab.transform, typeof(Text));
            }

            var particles = Pool(race, "Particles");
            var explosion = Prefab(particles, "Explosion2", typeof(CFX_AutodestructWhenNoChildren));
            foreach (var part in new[] { "Fire", "Smoke" })
                Make(part, explosion.transform, typeof(ParticleSystem), typeof(CFX_AutoDestructShuriken));

            var powerups = Pool(race, "Powerups");
            var powerup = Prefab(powerups, "Powerup", typeof(Collider), typeof(PRallyPowerupView), typeof(CFX_AutoRotate));
            // Tagged PowerUp and given a trigger collider; it turns by (0, 90, 0) through
            // CFX_AutoRotate.
            powerup.tag = "PowerUp";
            powerup.GetComponent<Collider>().isTrigger = true;
            powerup.GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
        }

        // A car: its body, vehicle physics and views, the path-finding agent that steers the AI,
        // the aura shown while targeted, the carried girl, the colliders that report contacts,
        // the wheels and the particle effects of carrying and stealing.
        static void Car(GameObject car)
        {
            car.tag = "Player";
            // Both cars get the Player tag and the layer named Player.
            car.layer = LayerMask.NameToLayer("Player");
            car.AddComponent<Rigidbody>();
            car.AddComponent<VehicleParent>();
            var gearbox = Make("Transmission", car.transform).AddComponent<GearboxTransmission>();
            // Three gears with ratios -3, 0 and 3. The zero-ratio gear sets no maxRPM, and Show in
            // Commands prints the list as ratio/maxRPM pairs.
            gearbox.gears = new[] { new Gear { ratio = -3f, maxRPM = 600 }, new Gear { ratio = 0f }, new Gear { ratio = 3f, maxRPM = 960 } };
            var loader = car.AddComponent<CarValuesLoader>();
            // The car's object name, PlayerCar or AIDriver, is the value handed to the loader.
            loader.CarValues = car.name;
            loader.rigidbody = car.GetComponent<Rigidbody>();
            var wheels = new List<WheelCollider>();
            for (int i = 0; i < 4; i++) wheels.Add(Make("Wheel" + i, car.transform).AddComponent<WheelCollider>());
            // Four WheelColliders on the children Wheel0 to Wheel3 are copied into an array for
            // the loader.
            loader.wheels = wheels.ToArray();
            // Front and Back each carry a Collider and a ColliderProxy.
            foreach (var side in new[] { "Front", "Back" }) Make(side, car.transform, typeof(Collider), typeof(ColliderProxy));

            var particles = car.AddComponent<ParticleGenerator>();
            // Six entries are read by index across all these lists. Entry 0 is Hearts, continuous,
            // every 0.25 with count 1, and entries 1 to 3 are Sparks bursts. Entry 4 is Stars,
            // timed, with interval 0.1 and count 3 for 0.5, using the car itself as source. Entry
            // 5 is a Fizzle burst.
            particles.particleGenerator = new List<PlaygroundParticlesC> { null, null, null, null, null, null };
            particles.systemName = new List<string> { "Hearts", "Sparks", "Sparks", "Sparks", "Stars", "Fizzle" };
            particles.systemType = new List<string> { "continuous", "burst", "burst", "burst", "timed", "burst" };
            particles.sourceType = new List<string> { "position", "position", "position", "position", "position", "position" };
            particles.interval = new List<float> { 0.25f, 0, 0, 0, 0.1f, 0 };
            particles.count = new List<int> { 1, 0, 0, 0, 3, 0 };
            particles.timedDuration = new List<float> { 0, 0, 0, 0, 0.5f, 0 };
            particles.source = new List<GameObject> { null, null, null, null, car, null };
            particles.yMin = 1; particles.yMax = 2;

            car.AddComponent<CarView>();
            var competitor = car.AddComponent<CompetitorView>();
            competitor.navAgent = Make("NavAgent", car.transform).AddComponent<NavMeshAgent>();
            competitor.navAgentNextTarget = Make("NextTarget", car.transform).transform;
            competitor.carMesh = Make("Body", car.transform).AddComponent<MeshRenderer>();
            competitor.targetAura = Make("TargetAura", car.transform);
            // The aura and the carried girl model both start hidden.
            competitor.targetAura.SetActive(false);
            competitor.girlModel = Make("GirlModel", car.transform);
            competitor.girlModel.SetActive(false);
            competitor.FlyingTime = 1f;
            competitor.girlPositionOffset = new Vector3(0, 2, 0);
            // Height runs linearly from 3 at time 0 to 0 at time 1, the same span as FlyingTime 1;
            // halfway through it is 1.5.
            competitor.girlFlightHeight = AnimationCurve.Linear(0, 3, 1, 0);
        }

        // The end scenes loaded beside the race when it is over.
        static void EndScene(string text)
        {
            // With a null parent, the End object carries a Text set to the given string.
            Make("End", null, typeof(Text)).GetComponent<Text>().text = text;
        }
    }
}
