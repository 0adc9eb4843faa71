/*
 * Drives a race's life cycle on the game core view model. PreSetup swaps in the PreRace menu and
 * runs SetupGame once that menu is primed. SetupGame builds the player, the AI drivers and the
 * girl, or only stops existing cars on a rerun. StartGame resets scores and powerups, points
 * everyone at the girl and starts a powerup spawn timer, while FinishGame, ReloadGame and ExitGame
 * stop that timer and tear state down. During play, ChangeCarrier, SetTarget and ChangeWaypoint
 * pass the girl between competitors and retarget everyone else. Scores stays index-aligned with
 * Competitors, and the player is found as the first competitor with AI disabled.
 */
using System.Linq;
using SimpleJSON;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

namespace Draterex
{
    
	public class PRallyGameCoreController : PRallyGameCoreControllerBase
	{
        [Inject]
        public CollectableItemFactory CollectableItemFactory;

        [Inject]
        public CarFactory CarFactory;

        [Inject]
        public ScoreService ScoreService;

        [Inject]
        public ValueLoaderService ValueLoaderService;
        
        [Inject]
        public LevelSelectService LevelSelectService;

        [Inject("TrackingCamera")]
        public TrackingCameraViewModel TrackingCamera;

        [Inject("MenuManager")]
        public MenuManagerViewModel MenuManager;
        
        /// <summary>
        /// Holds Time.timeSinceLevelLoad as taken in StartGame; FinishGame subtracts it to get
        /// game_time. For example, a start at 12.5 s and a finish at 102.5 s gives 90 s.
        /// </summary>
        private float _startTime;

        private System.IDisposable spawnTimer;
        /// <summary>
        /// Set in SetupGame and read by CreatePlayer for the decal, so SetupGame must assign it
        /// before any player is created.
        /// </summary>
        private PRallyLevelViewModel currentLevel;

        public override void InitializePRallyGameCore(PRallyGameCoreViewModel viewModel)
        {
			base.InitializePRallyGameCore(viewModel);

            // set paused to true whenever Menu Manager set to active
            // set paused to false whenever Menu Manager has a stack 
            MenuManager.MenuActiveProperty.Subscribe((active) =>
            {
                // When the menu closes with an empty menu stack, Paused keeps whatever value it
                // had.
                if (active)
                {
                    viewModel.Paused = true;
                } else if (MenuManager.MenuStack.Count != 0)
                {
                    viewModel.Paused = false;
                }
            });
		}

        private CompetitorViewModel CreatePlayer(int index)
        {
            // Reuses a competitor registered under the player name, for example "Player 1" for
            // index 0. A new competitor is created only when the lookup returns null.
            CompetitorViewModel player = uFrameKernel.Container.Resolve<CompetitorViewModel>("Player " + (index + 1), false) ?? CreateCompetitor();
            player.Identifier = "Player " + (index + 1);
            player.AIEnabled = false;
            player.Color = CompetitorColor.Red;
            player.Car = CarFactory.CreateCar("PlayerCar");
            // Player and AI cars alike start with 3 seconds of invulnerability and Direction 1.
            player.Car.InvulnerableTime = 3f;
            player.Car.Direction = 1f;

            // The decal index comes from the current level's scene settings, so currentLevel must
            // already be set.
            player.Decal = (currentLevel.Settings as PRallySceneSettings).DecalIndex;

            return player;
        }

        private CompetitorViewModel CreateAIDriver(int index)
        {
            CompetitorViewModel driver = CreateCompetitor();
            driver.Identifier = "Driver " + index;
            driver.AIEnabled = true;
            // The AI index doubles as its color, so Driver 1 takes the CompetitorColor whose
            // underlying value is 1.
            driver.Color = (CompetitorColor) index;
            driver.Car = CarFactory.CreateCar("AIDriver");
            driver.Car.InvulnerableTime = 3f;
            driver.Car.Direction = 1f;

            return driver;
        }

        private CompetitorViewModel CreateCompetitor()
        {
            return this.CreateViewModel<CompetitorViewModel>();
        }

        public override void SetupGame(GameCoreViewModel viewModel)
        {
            base.SetupGame(viewModel);

            currentLevel = LevelSelectService.GetCurrentLevel() as PRallyLevelViewModel;

            PRallyGameCoreViewModel rallyCore = viewModel as PRallyGameCoreViewModel;
            PRallySceneSettings settingsRally = currentLevel.Settings as PRallySceneSettings;

            rallyCore.MaxScore = settingsRally.MaxScore;
            rallyCore.PowerupsMax = settingsRally.MaxPowerups;

            // On a rerun the competitors already exist, so only their cars are stopped. Creation
            // is skipped, and that includes the girl.
            if (rallyCore.Competitors.Count > 0)
            {
                for (int i = 0; i < rallyCore.Competitors.Count; i++)
                {
                    rallyCore.Competitors[i].Car.ExecuteStop();
                }
                return;
            }

            // create player
            rallyCore.Competitors.Add(CreatePlayer(0));

            // create AI Drivers
            for (int i = 1; i < rallyCore.AICount + 1; i++)
            {
                // AI drivers are numbered from 1 to AICount. With AICount 3 the list holds the
                // player at index 0, followed by Driver 1, Driver 2 and Driver 3.
                rallyCore.Competitors.Add(CreateAIDriver(i));
            }


            // create Girl
            rallyCore.Girl = this.CreateViewModel<GirlViewModel>();
            rallyCore.GirlIndex = (currentLevel.Settings as PRallySceneSettings).GirlIndex;
            JSONClass _jsonValues = ValueLoaderService.GetObject("Levels") as JSONClass;
            // GirlIndex picks a position among the keys of the Levels object; GirlIndex 2 takes
            // the third key. An index past the last key makes ElementAt throw.
            rallyCore.Girl.Identifier = (_jsonValues.keys).ElementAt(rallyCore.GirlIndex);
        }

        public override void FinishGame(GameCoreViewModel viewModel)
        {
            base.FinishGame(viewModel);
            ScoreService.FinishScoreSession(LevelSelectService.GetCurrentLevel().Name);
            float usedTime = Time.timeSinceLevelLoad - _startTime;

            var rallyCore = viewModel as PRallyGameCoreViewModel;
            // Every car is stopped before the results are published.
            foreach (var competitor in rallyCore.Competitors)
            {
                competitor.Car.ExecuteStop();
            }

            // Finds the player as the first competitor with AI disabled. Its index in Competitors
            // selects its entry in Scores, which StartGame keeps aligned.
            CompetitorViewModel player = rallyCore.Competitors.FirstOrDefault(comp => !comp.AIEnabled);
            Publish(new StatEvent() {Name = "game_time", Value = usedTime, ValueType = ValueType.Float, Function = StatEventType.Additive});
            Publish(new StatEvent() {Name = "player_score", Value = rallyCore.Scores[rallyCore.Competitors.IndexOf(player)], ValueType = ValueType.Int, Function = StatEventType.AnalyticsOnly});
            Publish(new StatCollectionActivation(){Active = false, EventName = "gameOver" + LevelSelectService.GetCurrentLevel().Name});
            if (spawnTimer != null)
            {
                spawnTimer.Dispose();
            }

            Publish(new MenuTransition()
            {
                TargetMenu = "Results",
                TransitionType = MenuTransitionType.Replace
            });

            // The level counts as passed only when the player's score reaches MaxScore. With
            // MaxScore 10, a score of 10 passes and 9.5 does not.
            if (rallyCore.Scores[rallyCore.Competitors.IndexOf(player)] >= rallyCore.MaxScore)
            {
                LevelSelectService.PassedLevel();
            }
        }

        public override void StartGame(GameCoreViewModel viewModel)
        {
            base.StartGame(viewModel);
            ScoreService.StartScoreSession(LevelSelectService.GetCurrentLevel().Name);

            PRallyGameCoreViewModel rallyCore = viewModel as PRallyGameCoreViewModel;

            // Switches gameStarted collection on and then off in turn. gameOver collection is left
            // on until FinishGame turns it off.
            Publish(new StatCollectionActivation(){Active = true, EventName = "gameStarted" + LevelSelectService.GetCurrentLevel().Name});
            Publish(new StatCollectionActivation() { Active = false, EventName = "gameStarted" + LevelSelectService.GetCurrentLevel().Name });
            Publish(new StatCollectionActivation() { Active = true, EventName = "gameOver" + LevelSelectService.GetCurrentLevel().Name });

            _startTime = Time.timeSinceLevelLoad;

            // The girl must already exist from SetupGame; she becomes the first chase target.
            rallyCore.ChaseTargets.Add(rallyCore.Girl);

            // The loop below rebuilds Scores with one 0 per competitor, so index i in Scores
            // belongs to competitor i.
            rallyCore.Scores.Clear();
            // The camera follows Competitors[0], which is the player after a first SetupGame.
            TrackingCamera.ExecuteCameraTrack(rallyCore.Competitors[0].Car);

            for (int i = 0; i < rallyCore.Competitors.Count; i++)
            {
                rallyCore.Scores.Add(0f);
                // Only non-AI competitors get a starting powerup, and only when StartWithPowerup
                // is set. That flag is cleared at the end of this method.
                if (rallyCore.Competitors[i].AIEnabled || !rallyCore.StartWithPowerup)
                {
                    rallyCore.Competitors[i].Powerup = null;
                }
                else
                {
                    // With int bounds, Random.Range excludes the maximum, so this picks
                    // PowerupType value 0, 1 or 2 and uses its name as the factory key.
                    rallyCore.Competitors[i].Powerup = CollectableItemFactory.CreatePowerup(((PowerupType)(UnityEngine.Random.Range(0, 3))).ToString(), false);
                }
                rallyCore.Competitors[i].IsCarrying = false;
                rallyCore.Competitors[i].SetChaseTarget.OnNext(new SetChaseTargetCommand() { Argument = rallyCore.Girl });
            }

            MenuManager.TransitionSimul.OnNext(new TransitionSimulCommand(){Argument = "Game"});

            // Spawns a powerup every PowerupSpawnTime seconds while fewer than PowerupsMax are
            // present; FinishGame, ExitGame or ReloadGame disposes the timer.
            spawnTimer = Observable.Interval(System.TimeSpan.FromSeconds(rallyCore.PowerupSpawnTime)).Subscribe(_ =>
            {
                // With PowerupsMax 3 and three powerups present, each tick does nothing until one
                // is removed.
                if (rallyCore.Powerups.Count < rallyCore.PowerupsMax)
                {
                    SpawnPowerup(rallyCore);
                }
            });
            rallyCore.StartWithPowerup = false;
        }

        private void SpawnPowerup(PRallyGameCoreViewModel rallyCore)
        {
            // Timer spawns always request the Steal powerup; if the factory returns null, nothing
            // is added.
            PRallyPowerupViewModel _powerup = CollectableItemFactory.CreatePowerup("Steal", false);
            if (_powerup == null)
            {
                return;
            }

            rallyCore.Powerups.Add(_powerup);
        }

        public override void ReloadGame(GameCoreViewModel viewModel)
        {
            // Stops audio only on the Game bus, whereas ExitGame stops all audio.
            DarkTonic.MasterAudio.MasterAudio.StopBus("Game");

            var rallyCore = viewModel as PRallyGameCoreViewModel;

            if (spawnTimer != null)
            {
                spawnTimer.Dispose();
            }

            // Removes chase targets from the end downward until the list is empty.
            for (int i = rallyCore.ChaseTargets.Count - 1; i >= 0; i--)
            {
                rallyCore.ChaseTargets.RemoveAt(i);
            }

            // The old carrier is handed on, so it is no longer burdened.
            rallyCore.ChangeCarrier.OnNext(new ChangeCarrierCommand() { Carrier = rallyCore.Carrier, Grabber = null });
            // After a finished race ChangeCarrier ignores the change, so the carrier is freed here.
            if (rallyCore.Carrier != null) rallyCore.Carrier.ExecuteSetAsCarrier(false);
            rallyCore.Carrier = null;

            // Clears the camera's tracked target before the competitors are despawned.
            TrackingCamera.CameraTrack.OnNext(new CameraTrackCommand(){Argument = null});

            for (int i = 0; i < rallyCore.Competitors.Count; i++)
            {
                rallyCore.Competitors[i].DespawnCompetitor.OnNext(new DespawnCompetitorCommand());
                // Removing index 0 once per competitor empties Scores when it holds exactly one
                // entry per competitor, as StartGame leaves it.
                rallyCore.Scores.RemoveAt(0);
            }

            // Iterates from the end so the index stays valid if despawning removes the item from
            // Powerups.
            for (int i = rallyCore.Powerups.Count - 1; i >= 0; i--)
            {
                rallyCore.Powerups[i].ExecuteDespawnItem();
            }

            // Competitors is not cleared here, so the PreSetup this triggers leads SetupGame into
            // its rerun branch.
            rallyCore.ExecutePreSetup();
            base.ReloadGame(viewModel);
        }

        public override void SetTarget(PRallyGameCoreViewModel viewModel, ChaseTargetViewModel arg)
        {
            base.SetTarget(viewModel, arg);

            // If the target is already in the list, it is left alone and no competitor is
            // retargeted.
            if (viewModel.ChaseTargets.Contains(arg))
            {
                return;
            }

            // Only one chase target is kept: the oldest is dropped before the new one is added.
            if (viewModel.ChaseTargets.Count > 0)
            {
                viewModel.ChaseTargets.RemoveAt(0);
            }

            viewModel.ChaseTargets.Add(arg);
            
            for (int i = 0; i < viewModel.Competitors.Count; i++)
            {
                CompetitorViewModel competitor = viewModel.Competitors[i];
                // A competitor whose car is the new target is skipped, so the carrier does not
                // chase itself.
                if (competitor.Car != arg)
                {
                    competitor.SetChaseTarget.OnNext(new SetChaseTargetCommand(){Argument = arg});
                }
            }
        }

        public override void ChangeWaypoint(PRallyGameCoreViewModel viewModel)
        {
            base.ChangeWaypoint(viewModel);

            // With int bounds, Random.Range excludes the maximum, which gives an index from 0 to
            // Count-1 for a non-empty list.
            int Index = UnityEngine.Random.Range(0, viewModel.Waypoints.Count);
        
            if(viewModel.Carrier != null)
            {
                viewModel.Carrier.SetWayPoint.OnNext(new SetWayPointCommand() { Argument = viewModel.Waypoints[Index]});
            }           
        }

        public override void ChangeCarrier(PRallyGameCoreViewModel viewModel, ChangeCarrierCommand arg)
        {
            base.ChangeCarrier(viewModel, arg);

            // Carrier changes are ignored unless the game state is GameOngoing.
            if (!(viewModel.GameState is GameOngoing))
            {
                return;
            }

            // The previous carrier, if any, is released before the new one is set.
            if(arg.Carrier != null)
            {
                arg.Carrier.ExecuteSetAsCarrier(false);
            }

            viewModel.Carrier = arg.Grabber;

            // A null Grabber leaves the race without a carrier, and no retargeting or waypoint
            // change follows.
            if (arg.Grabber == null)
            {
                return;
            }

            arg.Grabber.ExecuteSetAsCarrier(true);
            // Makes the grabber's car everyone else's chase target, then sends the carrier to a
            // random waypoint.
            viewModel.SetTarget.OnNext(new SetTargetCommand(){Argument = arg.Grabber.Car});

            viewModel.ChangeWaypoint.OnNext(new ChangeWaypointCommand());

        }

        public override void ExitGame(GameCoreViewModel viewModel)
        {
            base.ExitGame(viewModel);

            PRallyGameCoreViewModel rallyCore = viewModel as PRallyGameCoreViewModel;

            // Unlike ReloadGame, this clears every list, so the next SetupGame builds the
            // competitors from scratch.
            rallyCore.ChaseTargets.Clear();
            rallyCore.Waypoints.Clear();

            rallyCore.Competitors.Clear();
            rallyCore.Scores.Clear();

            rallyCore.SpawnPoints.Clear();

            for (int i = rallyCore.Powerups.Count - 1; i >= 0; i-- )
            {
                rallyCore.Powerups[i].ExecuteDespawnItem();
            }
            if(spawnTimer != null)
            {
                spawnTimer.Dispose();
            }

            DarkTonic.MasterAudio.MasterAudio.StopEverything();
        }

        public override void PreSetup(PRallyGameCoreViewModel viewModel)
        {
            base.PreSetup(viewModel);

            // Asks for the PreRace menu first, then waits for it to be focused and primed before
            // SetupGame runs.
            Publish(new MenuTransition(){TargetMenu = "PreRace",TransitionType = MenuTransitionType.Replace});
            bool timeout = true;

            // If PreRace already has focus, the focus stream is not awaited. Both paths unload the
            // two end scenes and then run SetupGame on the first MenuPrimed state.
            if (MenuManager.MenuFocus != null && MenuManager.MenuFocus.Identifier == "PreRace")
            {
                UnityEngine.SceneManagement.SceneManager.UnloadScene("EndSceneLoss");
                UnityEngine.SceneManagement.SceneManager.UnloadScene("EndSceneVictory");
                timeout = false;
                MenuManager.MenuFocus.StateProperty.Where(state => state is MenuPrimed).Take(1).Subscribe(_state =>
                {
                    viewModel.ExecuteSetupGame();
                });
                return;
            }
            // Take(1) limits each subscription to its first matching value, so one PreSetup call
            // triggers SetupGame once.
            MenuManager.MenuFocusProperty.Where(focus => focus != null && focus.Identifier == "PreRace").Take(1).Subscribe(menuFocus =>
            {
                UnityEngine.SceneManagement.SceneManager.UnloadScene("EndSceneLoss");
                UnityEngine.SceneManagement.SceneManager.UnloadScene("EndSceneVictory");
                timeout = false;
                menuFocus.StateProperty.Where(state => state is MenuPrimed).Take(1).Subscribe(_state =>
                {
                    viewModel.ExecuteSetupGame();
                });
            });
        }


    }
}
