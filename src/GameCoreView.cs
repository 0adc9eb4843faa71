/*
 * Connects a game-core view model to a Unity view. Bind wires each game command and the GameState
 * and Paused properties to virtual handlers, and a per-binding inspector flag can switch each one
 * off. The Execute methods push commands into the view model's signals. GameStateChanged fans a
 * state-machine state out to one hook per known game state, so subclasses override hooks such as
 * OnGameOver instead of type-checking states. InitializeViewModel seeds Paused from the inspector,
 * and GameCoreView overrides three handlers with empty bodies, which keeps the base no-op
 * behaviour.
 */
using System;
using Invert.StateMachine;
using Draterex.States;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Serialization;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
namespace Draterex
{
    public class GameCoreViewBase : ViewBase
    {
        /// <summary>
        /// Inspector value that InitializeViewModel copies into the view model's Paused as its
        /// starting value; later edits to this field are not pushed to the model by this class.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _Paused;

        /// <summary>
        /// Handed to the GameState state binding as its only-when-changed option;
        /// FormerlySerializedAs lets Unity load values stored under the _GameStateonlyWhenChanged
        /// name.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("GameState")]
        [FormerlySerializedAs("_GameStateonlyWhenChanged")]
        protected bool _GameStateOnlyWhenChanged;

        [HideInInspector]
        [UFGroup("Paused")]
        [FormerlySerializedAs("_PausedonlyWhenChanged")]
        [SerializeField]
        protected bool _PausedOnlyWhenChanged;

        /// <summary>
        /// Each _Bind flag defaults to true; clearing one in the inspector makes Bind skip that
        /// command or property, so the matching handler below is never registered by this view.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("FinishGame")]
        public bool _BindFinishGame = true;

        [HideInInspector]
        [UFToggleGroup("PauseGame")]
        public bool _BindPauseGame = true;

        [HideInInspector]
        [UFToggleGroup("ReloadGame")]
        public bool _BindReloadGame = true;

        [HideInInspector]
        [UFToggleGroup("StartGame")]
        public bool _BindStartGame = true;

        [HideInInspector]
        [UFToggleGroup("UnpauseGame")]
        public bool _BindUnpauseGame = true;

        [HideInInspector]
        [UFToggleGroup("GameState")]
        public bool _BindGameState = true;

        [HideInInspector]
        [UFToggleGroup("Paused")]
        public bool _BindPaused = true;

        [HideInInspector]
        [UFToggleGroup("ExitGame")]
        public bool _BindExitGame = true;

        [HideInInspector]
        [UFToggleGroup("SetupGame")]
        public bool _BindSetupGame = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// The view model type this view works with; the GameCore property casts to the same type.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(GameCoreViewModel);
            }
        }
        /// <summary>
        /// Casts the untyped ViewModelObject, so it yields null when no view model is attached and
        /// throws InvalidCastException if one of another type is.
        /// </summary>
        public GameCoreViewModel GameCore
        {
            get
            {
                return ((GameCoreViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            GameCoreViewModel viewModel = ((GameCoreViewModel)(model));
            // Only Paused is seeded here; GameState gets no starting value from the view.
            viewModel.Paused = this._Paused;
        }
        public override void Bind()
        {
            base.Bind();
            // Command Bindings
            if (this._BindFinishGame)
            {
                // Registers FinishGameExecuted to receive each FinishGameCommand passing through
                // GameCore.FinishGame; the other command bindings follow the same pattern.
                ViewBindings.BindCommandExecuted(this, GameCore.FinishGame, FinishGameExecuted);
            }
            if (this._BindPauseGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.PauseGame, PauseGameExecuted);
            }
            if (this._BindReloadGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.ReloadGame, ReloadGameExecuted);
            }
            if (this._BindStartGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.StartGame, StartGameExecuted);
            }
            if (this._BindUnpauseGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.UnpauseGame, UnpauseGameExecuted);
            }
            // Property Bindings
            if (this._BindGameState)
            {
                // GameState goes through BindStateProperty because its value is a state-machine
                // State, and GameStateChanged turns that State into one of the On hooks.
                ViewBindings.BindStateProperty(this, GameCore.GameStateProperty, GameStateChanged, this._GameStateOnlyWhenChanged);
            }
            if (this._BindPaused)
            {
                // The _PausedOnlyWhenChanged flag is passed to the binding as its
                // only-when-changed option.
                ViewBindings.BindProperty(this, GameCore.PausedProperty, PausedChanged, this._PausedOnlyWhenChanged);
            }
            if (this._BindExitGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.ExitGame, ExitGameExecuted);
            }
            if (this._BindSetupGame)
            {
                ViewBindings.BindCommandExecuted(this, GameCore.SetupGame, SetupGameExecuted);
            }
        }
        /// <summary>
        /// Empty hook; override it in a subclass to react to FinishGame commands.
        /// </summary>
        public virtual void FinishGameExecuted(FinishGameCommand command)
        {
        }
        public virtual void PauseGameExecuted(PauseGameCommand command)
        {
        }
        public virtual void ReloadGameExecuted(ReloadGameCommand command)
        {
        }
        public virtual void StartGameExecuted(StartGameCommand command)
        {
        }
        public virtual void UnpauseGameExecuted(UnpauseGameCommand command)
        {
        }
        /// <summary>
        /// The four checks are separate ifs, not else-ifs, so a state whose type derives from
        /// another listed state class triggers every matching hook, and a state of any unlisted
        /// type triggers none.
        /// </summary>
        public virtual void GameStateChanged(State arg1)
        {
            if ((arg1 is GameReady))
            {
                this.OnGameReady();
            }
            if ((arg1 is GameOver))
            {
                this.OnGameOver();
            }
            if ((arg1 is GameOngoing))
            {
                this.OnGameOngoing();
            }
            if ((arg1 is GameSettingUp))
            {
                this.OnGameSettingUp();
            }
        }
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
        public virtual void PausedChanged(bool arg1)
        {
        }
        public virtual void ExitGameExecuted(ExitGameCommand command)
        {
        }
        public virtual void SetupGameExecuted(SetupGameCommand command)
        {
        }
        // Command Executer Methods
        // Default Command Executer Methods
        public virtual void ExecuteStartGame()
        {
            // Builds a new StartGameCommand with GameCore as Sender and emits it on the StartGame
            // signal; each parameterless Execute method below does the same for its own command.
            this.GameCore.StartGame.OnNext(new StartGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecutePauseGame()
        {
            this.GameCore.PauseGame.OnNext(new PauseGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecuteUnpauseGame()
        {
            this.GameCore.UnpauseGame.OnNext(new UnpauseGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecuteFinishGame()
        {
            this.GameCore.FinishGame.OnNext(new FinishGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecuteReloadGame()
        {
            this.GameCore.ReloadGame.OnNext(new ReloadGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecuteSetupGame()
        {
            this.GameCore.SetupGame.OnNext(new SetupGameCommand() {
                    Sender = this.GameCore});
        }
        public virtual void ExecuteExitGame()
        {
            this.GameCore.ExitGame.OnNext(new ExitGameCommand() {
                    Sender = this.GameCore});
        }
        // Optional Argument Command Executer Methods
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            // Overwrites any Sender the caller set, so this overload always emits with GameCore as
            // sender, while the caller's command object and its other fields are passed on as they
            // are.
            command.Sender = this.GameCore;
            this.GameCore.StartGame.OnNext(command);
        }
        public virtual void ExecutePauseGame(PauseGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.PauseGame.OnNext(command);
        }
        public virtual void ExecuteUnpauseGame(UnpauseGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.UnpauseGame.OnNext(command);
        }
        public virtual void ExecuteFinishGame(FinishGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.FinishGame.OnNext(command);
        }
        public virtual void ExecuteReloadGame(ReloadGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.ReloadGame.OnNext(command);
        }
        public virtual void ExecuteSetupGame(SetupGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.SetupGame.OnNext(command);
        }
        public virtual void ExecuteExitGame(ExitGameCommand command)
        {
            command.Sender = this.GameCore;
            this.GameCore.ExitGame.OnNext(command);
        }
    }
    
    /// <summary>
    /// Concrete view; its three overrides have empty bodies, so pause changes, exit commands and
    /// setup commands still produce no reaction here.
    /// </summary>
    public class GameCoreView : GameCoreViewBase
    {
        
        public override void PausedChanged(bool arg1)
        {
        }
        public override void ExitGameExecuted(ExitGameCommand command)
        {
        }
        public override void SetupGameExecuted(SetupGameCommand command)
        {
        }
    }
}
