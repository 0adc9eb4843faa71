/*
 * Holds the game core's bindable state: a state machine property, a Paused flag and seven
 * parameterless command signals. Bind must run before anything else, because it creates every
 * signal and property and routes five of the commands into triggers on the state machine;
 * executing StartGame, for instance, fires the GameStart trigger. The Execute methods push a fresh
 * empty command into the matching signal. Read and Write persist the state by name together with
 * Paused, and the Fill methods list commands and properties for the framework.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using System.Collections.Generic;

namespace Draterex
{
    public class GameCoreViewModelBase : ViewModel
    {
        #region Properties
        public virtual GameStateMachine GameStateProperty
        {
            get { return _GameStateProperty; }
            set { _GameStateProperty = value; }
        }
        
        /// <summary>
        /// Reads through GameStateProperty, so it throws a NullReferenceException until Bind has
        /// created the state machine; the setter writes through to the machine's Value.
        /// </summary>
        public virtual Invert.StateMachine.State GameState
        {
            get { return GameStateProperty.Value; }
            set { GameStateProperty.Value = value; }
        }
        
        public virtual P<System.Boolean> PausedProperty
        {
            get { return _PausedProperty; }
            set { _PausedProperty = value; }
        }
        
        /// <summary>
        /// Follows the same pattern as GameState and only works after Bind has created
        /// PausedProperty.
        /// </summary>
        public virtual System.Boolean Paused
        {
            get { return PausedProperty.Value; }
            set { PausedProperty.Value = value; }
        }
        #endregion

        #region Commands
        public virtual Signal<StartGameCommand> StartGame
        {
            get { return _StartGame; }
            set { _StartGame = value; }
        }
        
        public virtual Signal<PauseGameCommand> PauseGame
        {
            get { return _PauseGame; }
            set { _PauseGame = value; }
        }
        
        public virtual Signal<UnpauseGameCommand> UnpauseGame
        {
            get { return _UnpauseGame; }
            set { _UnpauseGame = value; }
        }
        
        public virtual Signal<FinishGameCommand> FinishGame
        {
            get { return _FinishGame; }
            set { _FinishGame = value; }
        }
        
        public virtual Signal<ReloadGameCommand> ReloadGame
        {
            get { return _ReloadGame; }
            set { _ReloadGame = value; }
        }
        
        public virtual Signal<SetupGameCommand> SetupGame
        {
            get { return _SetupGame; }
            set { _SetupGame = value; }
        }
        
        public virtual Signal<ExitGameCommand> ExitGame
        {
            get { return _ExitGame; }
            set { _ExitGame = value; }
        }
        #endregion
        #region Constructors
        
        public GameCoreViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
        #endregion

        #region Fields
        private GameStateMachine _GameStateProperty;
        private P<System.Boolean> _PausedProperty;
        private Signal<StartGameCommand> _StartGame;
        private Signal<PauseGameCommand> _PauseGame;
        private Signal<UnpauseGameCommand> _UnpauseGame;
        private Signal<FinishGameCommand> _FinishGame;
        private Signal<ReloadGameCommand> _ReloadGame;
        private Signal<SetupGameCommand> _SetupGame;
        private Signal<ExitGameCommand> _ExitGame;
        #endregion

        #region Public Methods
        public override void Bind()
        {
            base.Bind();
            StartGame = new Signal<StartGameCommand>(this);
            PauseGame = new Signal<PauseGameCommand>(this);
            UnpauseGame = new Signal<UnpauseGameCommand>(this);
            FinishGame = new Signal<FinishGameCommand>(this);
            ReloadGame = new Signal<ReloadGameCommand>(this);
            SetupGame = new Signal<SetupGameCommand>(this);
            ExitGame = new Signal<ExitGameCommand>(this);
            // The P<bool> and the state machine are built with the names "Paused" and "GameState",
            // the same strings that Read and Write use as keys.
            _PausedProperty = new P<System.Boolean>(this, "Paused");
            _GameStateProperty = new GameStateMachine(this, "GameState");
            // Each lambda reads GameStateProperty when the command arrives, so it fires the
            // trigger on whatever machine is current at that moment. PauseGame and UnpauseGame get
            // no subscription here. Whether a trigger changes the state depends on the current
            // state; for example, StartGame reaches GameOngoing only from GameReady.
            StartGame.Subscribe(_ => {
            	GameStateProperty.GameStart.OnNext(true);
            });
            FinishGame.Subscribe(_ => {
            	GameStateProperty.GameFinish.OnNext(true);
            });
            ReloadGame.Subscribe(_ => {
            	GameStateProperty.GameReset.OnNext(true);
            });
            SetupGame.Subscribe(_ => {
            	GameStateProperty.GameSetup.OnNext(true);
            });
            ExitGame.Subscribe(_ => {
            	GameStateProperty.GameExit.OnNext(true);
            });
        }
        
        #region Command Executers
        /// <summary>
        /// Sends a new StartGameCommand through the signal to the subscription set up in Bind; like
        /// every Execute method, it needs Bind to have run first, since the signal is null before
        /// that.
        /// </summary>
        public virtual void ExecuteStartGame()
        {
            StartGame.OnNext(new StartGameCommand()
            {
            });
        }
        
        /// <summary>
        /// Pause has no state machine trigger, so this method only publishes the command on its
        /// signal.
        /// </summary>
        public virtual void ExecutePauseGame()
        {
            PauseGame.OnNext(new PauseGameCommand()
            {
            });
        }
        
        public virtual void ExecuteUnpauseGame()
        {
            UnpauseGame.OnNext(new UnpauseGameCommand()
            {
            });
        }
        
        public virtual void ExecuteFinishGame()
        {
            FinishGame.OnNext(new FinishGameCommand()
            {
            });
        }
        
        public virtual void ExecuteReloadGame()
        {
            ReloadGame.OnNext(new ReloadGameCommand()
            {
            });
        }
        
        public virtual void ExecuteSetupGame()
        {
            SetupGame.OnNext(new SetupGameCommand()
            {
            });
        }
        
        public virtual void ExecuteExitGame()
        {
            ExitGame.OnNext(new ExitGameCommand()
            {
            });
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Restores the state from its name, for example "GameOngoing" as written by Write, and
        /// then restores Paused; both properties must already exist, so Bind has to run before
        /// Read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            _GameStateProperty.SetState(stream.DeserializeString("GameState"));
            this.Paused = stream.DeserializeBool("Paused");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Stores the current state's Name, which each State subclass overrides with a fixed
            // string, so that Read can find the state again.
            stream.SerializeString("GameState", this.GameState.Name);
            stream.SerializeBool("Paused", this.Paused);
        }
        #endregion
        #region Collection Methods
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is void for every command because each Execute method sends its
            // command with an empty initializer.
            list.Add(new ViewModelCommandInfo("StartGame", StartGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PauseGame", PauseGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("UnpauseGame", UnpauseGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("FinishGame", FinishGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReloadGame", ReloadGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetupGame", SetupGame){ ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ExitGame", ExitGame){ ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers both backing observables as property metadata; GameState and Paused are
            // plain wrappers over these.
            list.Add(new ViewModelPropertyInfo(_GameStateProperty, false,false, false, false));
            list.Add(new ViewModelPropertyInfo(_PausedProperty, false,false, false, false));
        }
        #endregion
        #endregion
    }
}
