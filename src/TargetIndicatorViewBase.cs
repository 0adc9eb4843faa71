/*
 * Drives the game-core view model from a scene object. Inspector values seed the scoring, carrier,
 * girl and powerup settings. Bind subscribes to the chase-target and powerup collections and to
 * the game's state-machine property. Execute methods push the game's lifecycle and targeting
 * commands. State changes are dispatched by runtime type to four overridable hooks. A
 * PRallyGameCoreViewModel must be attached before Bind or any Execute call.
 */
namespace Draterex
{
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using Invert.StateMachine;
    using Draterex;

    public class TargetIndicatorViewBase : ViewBase
    {
        /// <summary>
        /// Seed values for InitializeViewModel. _Carrier and _Girl are views, and
        /// InitializeViewModel resolves them to their view models.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public float _BaseScoreSpeed;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Carrier;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public float _ScoreMultiplier;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Girl;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public float _MaxScore;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _AICount;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _PowerupsMax;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public float _PowerupSpawnTime;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _StartWithPowerup;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GirlIndex;
        /// <summary>
        /// Passed to BindStateProperty for GameState. FormerlySerializedAs maps values saved under
        /// the listed name onto this field.
        /// </summary>
        [UFGroup("GameState")]
        [HideInInspector]
        [FormerlySerializedAs("_GameStateonlyWhenChanged")]
        [SerializeField]
        protected bool _GameStateOnlyWhenChanged = false;
        [HideInInspector]
        [UFToggleGroup("ChaseTargets")]
        public bool _BindChaseTargets = true;
        [HideInInspector]
        [UFToggleGroup("GameState")]
        public bool _BindGameState = true;
        [HideInInspector]
        [UFToggleGroup("Powerups")]
        public bool _BindPowerups = true;
        
        /// <summary>
        /// Returns a fixed identifier instead of the base one, so every instance of this view
        /// reports the same value.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return "PRallyGameCore";
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PRallyGameCoreViewModel);
            }
        }

        public PRallyGameCoreViewModel PRallyGameCore
        {
            get
            {
                return ((PRallyGameCoreViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            PRallyGameCoreViewModel concreteViewModel = ((PRallyGameCoreViewModel)(model));
            concreteViewModel.BaseScoreSpeed = _BaseScoreSpeed;
            // A missing carrier view gives a null Carrier. A view whose model is not a
            // CompetitorViewModel also gives null, since the as-cast does not throw. Girl is
            // resolved the same way.
            concreteViewModel.Carrier = this._Carrier != null ?  ViewService.FetchViewModel(this._Carrier) as CompetitorViewModel : null;
            concreteViewModel.ScoreMultiplier = _ScoreMultiplier;
            concreteViewModel.Girl = this._Girl != null ?  ViewService.FetchViewModel(this._Girl) as GirlViewModel : null;
            // Numeric settings such as MaxScore, PowerupsMax and PowerupSpawnTime are copied
            // unchecked, so zero or negative inspector values reach the view model as they are.
            concreteViewModel.MaxScore = _MaxScore;
            concreteViewModel.AICount = _AICount;
            concreteViewModel.PowerupsMax = _PowerupsMax;
            concreteViewModel.PowerupSpawnTime = _PowerupSpawnTime;
            concreteViewModel.StartWithPowerup = _StartWithPowerup;
            concreteViewModel.GirlIndex = _GirlIndex;
        }

        public override void Bind()
        {
            base.Bind();
            #region Binds the ChaseTargets
            if ( this._BindChaseTargets)
            {
                this.BindCollection<ChaseTargetViewModel>(this.PRallyGameCore.ChaseTargets, this.ChaseTargetsOnAdd, ChaseTargetsOnRemove);
            }
            #endregion
            #region Binds the GameState
            if ( this._BindGameState)
            {
                // The property is bound as a State, so GameStateChanged receives the state object
                // itself and has to test its type.
                this.BindStateProperty<State>(this.PRallyGameCore.GameStateProperty, this.GameStateChanged, _GameStateOnlyWhenChanged);
            }
            #endregion
            #region Binds the Powerups
            if ( this._BindPowerups)
            {
                this.BindCollection<PRallyPowerupViewModel>(this.PRallyGameCore.Powerups, this.PowerupsOnAdd, PowerupsOnRemove);
            }
            #endregion
        }
        
        /// <summary>
        /// Receives each chase target added to ChaseTargets, provided _BindChaseTargets was true
        /// when Bind ran.
        /// </summary>
        public virtual void ChaseTargetsOnAdd(ChaseTargetViewModel arg1)
        {
        }
        
        public virtual void ChaseTargetsOnRemove(ChaseTargetViewModel arg1)
        {
        }
        
        /// <summary>
        /// The checks are independent ifs, not else-ifs. A state that matches more than one of
        /// these types through inheritance runs each matching hook, in the order ready, over,
        /// ongoing, setting up. A null state, or a state of any other type, runs no hook, because
        /// is returns false.
        /// </summary>
        public virtual void GameStateChanged(State arg1)
        {
            if(arg1 is GameReady)
            {
                OnGameReady();
            }

            if(arg1 is GameOver)
            {
                OnGameOver();
            }

            if(arg1 is GameOngoing)
            {
                OnGameOngoing();
            }

            if(arg1 is GameSettingUp)
            {
                OnGameSettingUp();
            }

        }
        
        /// <summary>
        /// Empty hooks for subclasses, reached only through GameStateChanged.
        /// </summary>
        public virtual void OnGameReady()
        {
        }
        
        public virtual void OnGameOver()
        {
        }
        
        public virtual void OnGameOngoing()
        {
        }
        
        public virtual void OnGameSettingUp()
        {
        }
        
        /// <summary>
        /// Receives each powerup added to Powerups, provided _BindPowerups was true when Bind ran.
        /// </summary>
        public virtual void PowerupsOnAdd(PRallyPowerupViewModel arg1)
        {
        }
        
        public virtual void PowerupsOnRemove(PRallyPowerupViewModel arg1)
        {
        }

        /// <summary>
        /// No-argument Execute methods create a command with PRallyGameCore as Sender and push it.
        /// None of these lifecycle commands is bound in this class's Bind.
        /// </summary>
        public virtual void ExecuteChangeWaypoint()
        {
            this.PRallyGameCore.ChangeWaypoint.OnNext(new ChangeWaypointCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecutePreSetup()
        {
            this.PRallyGameCore.PreSetup.OnNext(new PreSetupCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteStartGame()
        {
            this.PRallyGameCore.StartGame.OnNext(new StartGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecutePauseGame()
        {
            this.PRallyGameCore.PauseGame.OnNext(new PauseGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteUnpauseGame()
        {
            this.PRallyGameCore.UnpauseGame.OnNext(new UnpauseGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteFinishGame()
        {
            this.PRallyGameCore.FinishGame.OnNext(new FinishGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteReloadGame()
        {
            this.PRallyGameCore.ReloadGame.OnNext(new ReloadGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteSetupGame()
        {
            this.PRallyGameCore.SetupGame.OnNext(new SetupGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }
        
        public virtual void ExecuteExitGame()
        {
            this.PRallyGameCore.ExitGame.OnNext(new ExitGameCommand() {
                    Sender = this.PRallyGameCore,
            });
        }

        /// <summary>
        /// Command overloads replace the caller's Sender with PRallyGameCore before pushing, so the
        /// pushed command carries this view's game core as Sender.
        /// </summary>
        public virtual void ExecuteSetTarget(SetTargetCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.SetTarget.OnNext(command);
        }
        
        public virtual void ExecuteChangeWaypoint(ChangeWaypointCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.ChangeWaypoint.OnNext(command);
        }
        
        public virtual void ExecuteChangeCarrier(ChangeCarrierCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.ChangeCarrier.OnNext(command);
        }
        
        public virtual void ExecutePreSetup(PreSetupCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.PreSetup.OnNext(command);
        }
        
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.StartGame.OnNext(command);
        }
        
        public virtual void ExecutePauseGame(PauseGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.PauseGame.OnNext(command);
        }
        
        public virtual void ExecuteUnpauseGame(UnpauseGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.UnpauseGame.OnNext(command);
        }
        
        public virtual void ExecuteFinishGame(FinishGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.FinishGame.OnNext(command);
        }
        
        public virtual void ExecuteReloadGame(ReloadGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.ReloadGame.OnNext(command);
        }
        
        public virtual void ExecuteSetupGame(SetupGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.SetupGame.OnNext(command);
        }
        
        public virtual void ExecuteExitGame(ExitGameCommand command)
        {
            command.Sender = PRallyGameCore;
            this.PRallyGameCore.ExitGame.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the chosen chase target as the Argument of a new SetTargetCommand. A null target
        /// is passed through unchecked.
        /// </summary>
        public virtual void ExecuteSetTarget(ChaseTargetViewModel arg)
        {
            this.PRallyGameCore.SetTarget.OnNext(new SetTargetCommand() {
                    Sender = this.PRallyGameCore,
                    Argument = arg,
            });
        }
    }
}
