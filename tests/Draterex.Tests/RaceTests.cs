/*
 * Drives the race scene end to end through Play, which feeds text commands (click, frames,
 * trigger, collide, move, show, send, key, axis) to the game and returns the output they print,
 * then checks both that output and the live view models. State is read back through the uFrame
 * kernel container, so each lookup relies on the game having registered its core and camera view
 * models under the names used here. The assembly-wide CollectionBehavior in Play keeps these tests
 * from running in parallel over that shared container and scene. Each test builds its own Play on
 * a fresh temp folder, which is deleted when the Play is disposed. Frame counts advance the game's
 * timers, and assertions placed between runs pin down the state before and after a timer elapses.
 */
using System.IO;
using System.Linq;
using Draterex;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Xunit;

namespace Draterex.Tests
{
    public class RaceTests
    {
        /// <summary>
        /// Resolved on every access rather than cached, so a test sees whatever core instance the
        /// container holds at that moment, including after a restart.
        /// </summary>
        static PRallyGameCoreViewModel Core { get { return uFrameKernel.Container.Resolve<PRallyGameCoreViewModel>("PRallyGameCore"); } }
        /// <summary>
        /// First throws when no competitor has the id, so a misspelled id fails at the lookup
        /// rather than at a later assertion.
        /// </summary>
        static CompetitorViewModel Competitor(string id) { return Core.Competitors.First(c => c.Identifier == id); }
        /// <summary>
        /// If Host.Find yields null, as the tests expect for removed objects, the GetComponent call
        /// here throws instead of failing an assertion.
        /// </summary>
        static T Find<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

        [Fact]
        public void TheStartButtonSetsUpThePlayerTheDriversAndTheGirl()
        {
            using (var play = new Play())
            {
                play.ToRace();
                // Before Start the core is still setting up; 40 frames after the click reach ready
                // but not ongoing, which the intro test shows takes longer.
                Assert.IsType<GameSettingUp>(Core.GameState);
                play.Run("click Race/PreRace/Start", "frames 40");
                Assert.IsType<GameReady>(Core.GameState);
                // The order matters: the color list below pairs with these ids index by index,
                // giving Red for Player 1 and Blue, Yellow, Green for Drivers 1 to 3, a pairing
                // the results test relies on.
                Assert.Equal(new[] { "Player 1", "Driver 1", "Driver 2", "Driver 3" }, Core.Competitors.Select(c => c.Identifier));
                Assert.Equal(new[] { CompetitorColor.Red, CompetitorColor.Blue, CompetitorColor.Yellow, CompetitorColor.Green }, Core.Competitors.Select(c => c.Color));
                Assert.False(Competitor("Player 1").AIEnabled);
                Assert.Equal("PlayerCar", Competitor("Player 1").Car.PrefabName);
                Assert.Equal("Lily", Core.Girl.Identifier);
                // 30 is the score limit that the finish test reaches and that the results
                // percentages are divided by.
                Assert.Equal(30f, Core.MaxScore);
            }
        }

        [Fact]
        public void TheIntroSpawnsTheCarsAndTheGirlPlaysTheMusicAndPansTheCameraBeforeTheRaceStarts()
        {
            using (var play = new Play())
            {
                play.ToRace();
                // The show commands print object state into the same output, so one string carries
                // the audio log, Driver 3's body material and the pan rig's position.
                var intro = play.Run("click Race/PreRace/Start", "frames 60", "show Race/Vehicles/AIDriver3/Body", "show Race/CameraRig/ZoomPan");
                Assert.Contains("MasterAudio: playlist LevelAudio started", intro);
                Assert.Contains("material: car_green", intro);
                var girl = Host.Find("Race/Targets/Girl1").transform.position;
                // During the intro the pan rig sits 20 units above and 10 behind the girl; the
                // expected text uses Vector3's own ToString so the formatting matches.
                Assert.Contains("Race/CameraRig/ZoomPan active at " + (girl + new Vector3(0, 20, -10)), intro);
                Assert.IsType<GameReady>(Core.GameState);
                // After 60 + 160 = 220 frames from Start the race is ongoing, and the pan rig has
                // returned to the tracking rig's position.
                play.Run("frames 160");
                Assert.IsType<GameOngoing>(Core.GameState);
                Assert.True(Find<TrackingCameraView>("Race/CameraRig")._tracking);
                Assert.Contains("ZoomPan active at " + Host.Find("Race/CameraRig").transform.position, play.Run("show Race/CameraRig/ZoomPan"));
            }
        }

        [Fact]
        public void TheRaceStartTracksThePlayerDrivesTheCarsOpensTheHudAndSpawnsPowerups()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // The camera tracks the very car object held by Player 1's view model, checked by
                // reference.
                Assert.Same(Competitor("Player 1").Car, uFrameKernel.Container.Resolve<TrackingCameraViewModel>("TrackingCamera").TrackingTarget);
                Assert.All(Core.Competitors, c => Assert.IsType<CarDrive>(c.Car.State));
                Assert.Contains("vehicle: ignition on", play.Run("show Race/Vehicles/AIDriver1"));
                Assert.Contains("MenuStack = [GameHUDViewModel(HUD)]", play.Run("show Race/MenuManager"));
                // There is one score per competitor, all zero at the start, and the track holds no
                // powerup until the spawn timer runs.
                Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Core.Scores);
                Assert.Empty(Core.Powerups);
                // 260 further frames spawn exactly one powerup, placed at one of the positions
                // listed on the core view.
                play.Run("frames 260");
                Assert.Single(Core.Powerups);
                var spot = Host.Find("Race/Powerups/Powerup1").transform.position;
                Assert.Contains(spot, Find<PRallyGameCoreView>("Race/GameCore").powerupLocations.Select(t => t.position));
            }
        }

        [Fact]
        public void ThePlayerSteersWithTheInputTheAISteersAtItsTargetAndAStuckCarReversesThenIsPushedFree()
        {
            using (var play = new Play())
            {
                play.ToRace();
                play.Run("click Race/PreRace/Start", "frames 40");
                var car = Competitor("Player 1").Car;
                var body = Find<Rigidbody>("Race/Vehicles/PlayerCar1");
                // A first slow contact against a wall only starts the wall timer.
                play.Run("collide Race/Vehicles/PlayerCar1/Front Race/Vehicles/AIDriver1 1");
                // The first slow contact leaves the body at rest.
                Assert.Equal(Vector3.zero, body.velocity);
                var directions = new System.Collections.Generic.List<float>();
                // Records every direction change from here on; after 360 frames the first two are
                // reverse (-1) and then forward (1).
                car.DirectionProperty.Subscribe(directions.Add);
                play.Run("frames 360");
                Assert.Equal(new[] { -1f, 1f }, directions.Take(2));
                // Pushed back 20 and lifted 10 units per second, whatever the car's mass.
                Assert.InRange(body.velocity.magnitude, 22f, 23f);
                // A horizontal input of 0.4 is expected to show as a full turn of 1 on the model
                // and as "steer 1" on the car's view, while Driver 1's AI has already turned on
                // its own.
                play.Run("axis Horizontal 0.4", "frames 10");
                Assert.Equal(1f, car.Turn);
                Assert.Contains("steer 1", play.Run("show Race/Vehicles/PlayerCar1"));
                Assert.NotEqual(0f, Competitor("Driver 1").Car.Turn);
            }
        }

        [Fact]
        public void DrivingIntoTheGirlMakesThatCarTheCarrier()
        {
            using (var play = new Play())
            {
                play.StartRace();
                var player = Competitor("Player 1");
                // Two frames let the trigger's effects reach the views before the show lines
                // report the swapped girl models.
                var grabbed = play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "frames 2", "show Race/Vehicles/PlayerCar1/GirlModel", "show Race/Targets/Girl1");
                Assert.Same(player, Core.Carrier);
                Assert.True(player.IsCarrying);
                Assert.True(player.Car.Burdened);
                Assert.Contains("PlayerCar1/GirlModel active", grabbed);
                Assert.Contains("Girl1 inactive", grabbed);
                // Once the girl is carried, the carrier's car is the only chase target and Driver
                // 2 aims at it.
                Assert.Same(player.Car, Core.ChaseTargets.Single());
                Assert.Same(player.Car, Competitor("Driver 2").Target);
            }
        }

        [Fact]
        public void AnObjectOfThePlayersLayerWithNoCompetitorDoesNotCollectTheGirl()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // Putting the camera target on the Player layer lets it pass the layer check
                // without being a car, so the pickup must look for a competitor, find none, log
                // that and leave the girl in place.
                Host.Find("Race/CameraTarget").layer = LayerMask.NameToLayer("Player");
                Assert.Contains("No competitor on CameraTarget", play.Run("trigger Race/Targets/Girl1 Race/CameraTarget", "frames 1"));
                Assert.False(Core.Girl.Collected);
                Assert.Null(Core.Carrier);
                Assert.True(Host.Find("Race/Targets/Girl1").activeSelf);
            }
        }

        [Fact]
        public void RammingTheCarrierStealsTheGirlOnlyAtSpeedAndOnceItsInvulnerabilityIsOver()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // A fast ram straight after the pickup does not steal, since the new carrier is
                // still invulnerable.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "collide Race/Vehicles/AIDriver1 Race/Vehicles/PlayerCar1 8");
                Assert.Equal("Player 1", Core.Carrier.Identifier);
                // After 200 frames the invulnerability is over, but a speed of 2 is too slow to
                // steal, so the carrier stays.
                play.Run("frames 200", "collide Race/Vehicles/AIDriver1 Race/Vehicles/PlayerCar1 2");
                Assert.Equal("Player 1", Core.Carrier.Identifier);
                // A speed of 8 after the invulnerability steals: carrier, burden and
                // invulnerability move to Driver 1 and a flying girl object is spawned.
                play.Run("collide Race/Vehicles/AIDriver1 Race/Vehicles/PlayerCar1 8", "frames 1");
                Assert.Equal("Driver 1", Core.Carrier.Identifier);
                Assert.False(Competitor("Player 1").IsCarrying);
                Assert.False(Competitor("Player 1").Car.Burdened);
                Assert.True(Competitor("Driver 1").Car.Invulnerable);
                Assert.NotNull(Host.Find("Race/Targets/FlyingGirl1"));
            }
        }

        [Fact]
        public void TheCarrierIsSentToAWaypointAndReachingItSendsTheNext()
        {
            using (var play = new Play())
            {
                play.StartRace();
                var driver = Competitor("Driver 1");
                var waypoints = new System.Collections.Generic.List<Vector3>();
                // Records each waypoint sent to Driver 1, so the count shows how many have been
                // handed out.
                driver.SetWayPoint.Subscribe(c => waypoints.Add(c.Argument));
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/AIDriver1", "frames 2");
                Assert.Single(waypoints);
                Assert.Contains(waypoints[0], Core.Waypoints);
                var w = waypoints[0];
                // Invariant culture keeps a dot as the decimal mark, so each coordinate stays one
                // space-separated token in any locale; placing the car on its waypoint counts as
                // reaching it and a new one is sent.
                play.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Race/Vehicles/AIDriver1 {0} {1} {2}", w.x, w.y, w.z), "frames 2");
                Assert.Equal(2, waypoints.Count);
                w = waypoints[1];
                play.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Race/Vehicles/AIDriver1 {0} {1} {2}", w.x, w.y, w.z), "frames 2");
                Assert.Equal(3, waypoints.Count);
            }
        }

        [Fact]
        public void APowerupIsTakenByACarWithoutOneAndLeavesTheTrackAndRosesRaceFillsFiveSpots()
        {
            using (var play = new Play())
            {
                // The Levels menu with Next picks the following girl's race; 580 frames after
                // Start let the spawn timer place one powerup.
                play.Run("click Menu/Main/Buttons/Levels", "frames 60", "click Menu/Levels/Selection/Girls/Next", "click Menu/Levels/Selection/Go", "frames 120", "click Race/PreRace/Start", "frames 580");
                var item = Core.Powerups.Single();
                // Driver 1 holds no powerup, so it takes the item: the track's list empties and
                // the pickup object is hidden.
                var taken = play.Run("trigger Race/Powerups/Powerup1 Race/Vehicles/AIDriver1", "frames 1", "show Race/Powerups/Powerup1");
                Assert.Same(item, Competitor("Driver 1").Powerup);
                Assert.Empty(Core.Powerups);
                Assert.Contains("Powerup1 inactive", taken);
                // Player 1 already holds a powerup here, which the next steps use as a car that
                // must not take a second one.
                var held = Competitor("Player 1").Powerup;
                Assert.NotNull(held);
                // After the respawn the player car touches the new powerup but keeps its old one,
                // and the item stays on the track.
                play.Run("frames 260", "trigger Race/Powerups/Powerup1 Race/Vehicles/PlayerCar1");
                Assert.Same(held, Competitor("Player 1").Powerup);
                Assert.Single(Core.Powerups);
                // 1800 more frames keep spawning until the count stops at the limit of 5 that the
                // core prints as PowerupsMax.
                var full = play.Run("frames 1800", "show Race/GameCore");
                Assert.DoesNotContain("error", full);
                Assert.Contains("PowerupsMax = 5", full);
                Assert.Equal(5, Core.Powerups.Count);
            }
        }

        /// <summary>
        /// Hands a powerup straight to a competitor through the scene's item factory, skipping the
        /// pickup, then runs one frame so the HUD and AI react to the new value.
        /// </summary>
        static void Give(Play play, string competitor, PowerupType type)
        {
            Competitor(competitor).Powerup = Object.FindObjectOfType<CollectableItemFactory>().CreatePowerup(type.ToString(), false);
            play.Run("frames 1");
        }

        [Fact]
        public void PowerupsPushBoostAndStealAndTheSkillButtonShowsAndUsesThePlayers()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // Driver 1 is placed at a fixed point before the push is given, and the test then
                // expects it to be the push's target.
                play.Run("move Race/Vehicles/AIDriver1 0 0 25", "frames 1");
                Give(play, "Player 1", PowerupType.Push);
                Assert.Contains("Push active", play.Run("show Race/HUD/Skill/Push"));
                Assert.True(Competitor("Driver 1").Targeted);
                var pushed = Find<Rigidbody>("Race/Vehicles/AIDriver1").velocity;
                // Using the skill changes the target's velocity, consumes the player's powerup and
                // hides the skill button.
                play.Run("click Race/HUD/Skill", "frames 3");
                Assert.NotEqual(pushed, Find<Rigidbody>("Race/Vehicles/AIDriver1").velocity);
                Assert.Null(Competitor("Player 1").Powerup);
                Assert.Contains("Skill inactive", play.Run("show Race/HUD/Skill"));

                Give(play, "Player 1", PowerupType.Speed);
                // The speed skill is used and its effect read from the transmission in the same
                // run, with no frame in between.
                Assert.Contains("gears: -3/600, 0/0, 6/480", play.Run("click Race/HUD/Skill", "show Race/Vehicles/PlayerCar1/Transmission"));

                Give(play, "Player 1", PowerupType.Steal);
                // Stealing while nobody carries the girl must log no error and only plays the
                // fizzle effect of 6 particles.
                Assert.DoesNotContain("error", play.Run("click Race/HUD/Skill", "frames 1"));
                Assert.Contains("emitted 6", play.Run("show Race/Playground/Fizzle"));

                // Driver 1 takes the girl and 200 frames pass, the same span after which ramming
                // steals in the ramming test, so the steal skill then succeeds.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/AIDriver1", "frames 200");
                Give(play, "Player 1", PowerupType.Steal);
                play.Run("click Race/HUD/Skill", "frames 1");
                Assert.Equal("Player 1", Core.Carrier.Identifier);
                Assert.Contains("emitted 15", play.Run("frames 40", "show Race/Playground/Stars"));

                // An AI competitor given a powerup uses it on its own within 70 frames.
                Give(play, "Driver 2", PowerupType.Speed);
                play.Run("frames 70");
                Assert.Null(Competitor("Driver 2").Powerup);
            }
        }

        [Fact]
        public void CarryingToTheScoreLimitFinishesTheRaceWithStatsAPassedLevelAndTheVictoryScene()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // 1900 frames of carrying stay below the limit and 40 more reach it; Scores[0]
                // belongs to Player 1, who wins with exactly 30.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "frames 1900");
                Assert.IsType<GameOngoing>(Core.GameState);
                var finished = play.Run("frames 40");
                Assert.IsType<GameOver>(Core.GameState);
                Assert.Equal(30f, Core.Scores[0]);
                Assert.Contains("Scene loaded: EndSceneVictory", finished);
                Assert.Contains("score 1 submitted to leaderboard Lily", finished);
                Assert.Contains("MenuStack = [ResultScreenViewModel(Results)]", play.Run("frames 60", "show Race/MenuManager"));
                // The game writes into the Play's data folder: a "data" file holding the level's
                // passed flag and a "Stats.txt" holding play time.
                Assert.Contains("\"passed_Lily\": true", File.ReadAllText(Path.Combine(play.Data, "data")));
                Assert.Contains("game_time", File.ReadAllText(Path.Combine(play.Data, "Stats.txt")));
                var spawned = Core.Powerups.Count;
                // After game over no more powerups spawn, so the count stays fixed across 600
                // frames.
                play.Run("frames 600");
                Assert.Equal(spawned, Core.Powerups.Count);
                // Back to the menu scene, whose level menu shows the passed icon.
                var passed = play.Run("click Race/Results/Menu", "frames 200", "click Menu/Main/Buttons/Levels", "frames 60", "show Menu/Levels/Selection/Passed");
                Assert.Contains("Scene unloaded: RaceScene", passed);
                Assert.Contains("Menu/Levels/Selection/Passed active", passed);
            }
        }

        [Fact]
        public void TheResultsTableRanksTheCompetitorsByScore()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // Scores are set straight in the view model before the finish command. Worked:
                // Driver 1 (BLUE) leads with 15 / 30 = 50%, then YELLOW with 6, RED third with 3 /
                // 30 = 10% and GREEN last with 1.
                Core.Scores[0] = 3; Core.Scores[1] = 15; Core.Scores[2] = 6; Core.Scores[3] = 1;
                var table = play.Run("send Race/GameCore ExecuteFinishGame", "frames 60", "show Race/Results/Table");
                Assert.Contains("Row0/Name: BLUE", table);
                Assert.Contains("Row0/Value: 50%", table);
                Assert.Contains("Row1/Name: YELLOW", table);
                Assert.Contains("Row2/Name: RED", table);
                Assert.Contains("Row2/Value: 10%", table);
                Assert.Contains("Row3/Name: GREEN", table);
                Assert.Contains("Winner: BLUE WINS!", table);
                // The winner is not Player 1, so the loss end scene loads; Log holds all output
                // since the game was built.
                Assert.Contains("Scene loaded: EndSceneLoss", play.Log);
            }
        }

        [Fact]
        public void RestartingLeavesNoTimerOrCarrierAndTheRaceRunsAgain()
        {
            using (var play = new Play())
            {
                play.StartRace();
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "frames 2");
                var player = Competitor("Player 1");
                // Cancel opens the pause menu, whose Restart returns the race to setting up with
                // the carrier cleared and the pre-race menu as the only menu.
                play.Run("key Cancel", "frames 60", "click Race/Pause/Restart", "frames 60");
                Assert.IsType<GameSettingUp>(Core.GameState);
                Assert.Null(Core.Carrier);
                Assert.False(player.IsCarrying);
                Assert.False(player.Car.Burdened);
                Assert.Contains("MenuStack = [SubMenuViewModel(PreRace)]", play.Run("show Race/MenuManager"));
                // While setting up, no powerup spawns even after 600 frames.
                play.Run("frames 600");
                Assert.Empty(Core.Powerups);
                play.Run("click Race/PreRace/Start", "frames 320");
                Assert.IsType<GameOngoing>(Core.GameState);
                // The restarted race reuses the same competitor view model instance.
                Assert.Same(player, Competitor("Player 1"));
                play.Run("frames 260");
                Assert.Single(Core.Powerups);

                // A restart from the results of a finished race frees its carrier too.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar2", "frames 2", "send Race/GameCore ExecuteFinishGame", "frames 60", "click Race/Results/Restart", "frames 60");
                // The burden is read through the competitor captured before the first restart.
                Assert.False(player.Car.Burdened);
            }
        }

        [Fact]
        public void TheTargetIndicatorShowsTheGirlAndPowerupIconsWithTheirDistances()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // The shown distance from the girl to the player car is rounded up to a whole
                // unit.
                var heart = play.Run("frames 40", "show Race/HUDCanvas/Indicator/HeartIcons/HeartTarget1");
                var distance = Mathf.Ceil(Vector3.Distance(Host.Find("Race/Targets/Girl1").transform.position, Host.Find("Race/Vehicles/PlayerCar1").transform.position));
                Assert.Contains("Distance: " + distance, heart);
                Assert.Contains("HeartTarget1 active", heart);
                // The girl behind the camera, to its right: the icon sits at the right and bottom edges.
                var g = Host.Find("Race/Targets/Girl1").transform.position;
                // The car is moved to 20 units below the girl's x and 40 above her z, then two
                // frames let the indicator update.
                play.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Race/Vehicles/PlayerCar1 {0} {1} {2}", g.x - 20, g.y, g.z + 40), "frames 2");
                var icon = Find<RectTransform>("Race/HUDCanvas/Indicator/HeartIcons/HeartTarget1").anchoredPosition;
                // The icon's position is passed as the failure message.
                Assert.True(icon.x > 0 && icon.y < 0, icon.ToString());
                Assert.Contains("PowerupTarget1 active", play.Run("frames 260", "show Race/HUDCanvas/Indicator/PowerupIcons/PowerupTarget1"));
                // Once the girl is collected, her icon is hidden.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "frames 1");
                Assert.Contains("HeartTarget1 inactive", play.Run("show Race/UI/HeartTarget1"));
            }
        }

        [Fact]
        public void CarCommandsDestroyDespawnBoostAndReloadTheirValues()
        {
            using (var play = new Play())
            {
                play.StartRace();
                // Destroy plays the explosion sound and places an explosion object at the car's
                // position, and the car falls back to idle.
                var destroyed = play.Run("send Race/Vehicles/AIDriver3 ExecuteDestroy", "frames 1", "show Race/Particles/Explosion21");
                Assert.Contains("MasterAudio: play Explosion", destroyed);
                Assert.Contains("Explosion21 active at " + Host.Find("Race/Vehicles/AIDriver3").transform.position, destroyed);
                Assert.IsType<CarIdle>(Competitor("Driver 3").Car.State);
                // The mass is changed by hand so the reload has something to restore: 1100 on the
                // body and 25 on Wheel0.
                Find<Rigidbody>("Race/Vehicles/AIDriver3").mass = 1;
                Assert.Contains("mass 1100", play.Run("send Race/Vehicles/AIDriver3 ExecuteReloadValues", "show Race/Vehicles/AIDriver3"));
                Assert.Equal(25f, Find<WheelCollider>("Race/Vehicles/AIDriver3/Wheel0").mass);
                // Carrying the girl changes the top gear's values, and 70 frames later they change
                // again, so one reading is taken right after the pickup and one after the delay.
                play.Run("trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1");
                Assert.Contains("gears: -3/600, 0/0, 5.85/492.31", play.Run("show Race/Vehicles/PlayerCar1/Transmission"));
                Assert.Contains("gears: -3/600, 0/0, 3.9/738.46", play.Run("frames 70", "show Race/Vehicles/PlayerCar1/Transmission"));
                // Despawn removes the car object itself, so Host.Find then yields null.
                play.Run("send Race/Vehicles/AIDriver3 ExecuteDespawn", "frames 1");
                Assert.Null(Host.Find("Race/Vehicles/AIDriver3"));
            }
        }

        [Fact]
        public void EffectsBurnOutCarryParticlesFlowAndThePreRaceShowsTheChosenGirl()
        {
            using (var play = new Play())
            {
                play.ToRace();
                // Ten frames into the race scene, the pre-race screen shows the chosen girl's
                // picture and hides the others.
                Assert.Contains("Girl2 active", play.Run("frames 10", "show Race/PreRace/Girls/Girl2"));
                Assert.Contains("Girl0 inactive", play.Run("show Race/PreRace/Girls/Girl0"));
                play.Run("click Race/PreRace/Start", "frames 320", "trigger Race/Targets/Girl1 Race/Vehicles/PlayerCar1", "frames 64");
                // 64 frames of carrying emit 4 heart particles.
                Assert.Contains("emitted 4", play.Run("show Race/Playground/Hearts"));
                play.Run("send Race/Vehicles/AIDriver3 ExecuteDestroy", "frames 1");
                // The explosion's fire is still alive one frame after Destroy, and the whole
                // explosion object is gone 120 frames later.
                Assert.Contains("particle system: alive", play.Run("show Race/Particles/Explosion21/Fire"));
                play.Run("frames 120");
                Assert.Null(Host.Find("Race/Particles/Explosion21"));
            }
        }
    }
}
