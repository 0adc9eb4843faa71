/*
 * Defines the game's lifecycle state machine and three of its states. The machine lazily creates
 * one instance of each trigger and each state, and Compose wires them together. Each transition is
 * named, added to Transitions and attached to its source state under the matching trigger; the
 * state is then tied to this machine and added to the list. Play starts in GameSettingUp, moves to
 * GameReady on GameSetup, to GameOngoing on GameStart and to GameOver on GameFinish, while
 * GameReset and GameExit lead back to GameSettingUp from the states that accept them.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using Invert.StateMachine;
using System.Collections.Generic;

namespace Draterex
{
    public class GameStateMachine : StateMachine
    {
        public GameStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        /// <summary>
        /// Builds a machine tied to no view model, with an empty property name.
        /// </summary>
        public GameStateMachine() : base((ViewModel)null, String.Empty)
        {
        }

        /// <summary>
        /// The machine begins in GameSettingUp, which accepts only the GameSetup trigger, so a
        /// fresh game must be set up before GameStart has any transition to follow.
        /// </summary>
        public override State StartState
        {
            get { return GameSettingUp; }
        }

        /// <summary>
        /// Each trigger is created on first read and cached, so the view model's subscriptions and
        /// Compose reach the same instance. Replacing a trigger through the setter after Compose
        /// leaves the states holding the old one.
        /// </summary>
        public virtual StateMachineTrigger GameStart
        {
            get
            {
                if (_GameStart == null)
                    _GameStart = new StateMachineTrigger(this, "GameStart");
                return _GameStart;
            }
            set { _GameStart = value; }
        }
        
        public virtual StateMachineTrigger GameFinish
        {
            get
            {
                if (_GameFinish == null)
                    _GameFinish = new StateMachineTrigger(this, "GameFinish");
                return _GameFinish;
            }
            set { _GameFinish = value; }
        }
        
        public virtual StateMachineTrigger GameReset
        {
            get
            {
                if (_GameReset == null)
                    _GameReset = new StateMachineTrigger(this, "GameReset");
                return _GameReset;
            }
            set { _GameReset = value; }
        }
        
        public virtual StateMachineTrigger GameSetup
        {
            get
            {
                if (_GameSetup == null)
                    _GameSetup = new StateMachineTrigger(this, "GameSetup");
                return _GameSetup;
            }
            set { _GameSetup = value; }
        }
        
        public virtual StateMachineTrigger GameExit
        {
            get
            {
                if (_GameExit == null)
                    _GameExit = new StateMachineTrigger(this, "GameExit");
                return _GameExit;
            }
            set { _GameExit = value; }
        }

        private StateMachineTrigger _GameStart;
        private StateMachineTrigger _GameFinish;
        private StateMachineTrigger _GameReset;
        private StateMachineTrigger _GameSetup;
        private StateMachineTrigger _GameExit;

        #region State Declarations
        /// <summary>
        /// States are cached the same way, and Compose reads these getters, so a state swapped in
        /// after Compose is missing from the states list and from the transitions built there.
        /// </summary>
        public virtual GameReady GameReady
        {
            get
            {
                if (_GameReady == null)
                    _GameReady = new GameReady();
                return _GameReady;
            }
            set { _GameReady = value; }
        }
        public virtual GameOver GameOver
        {
            get
            {
                if (_GameOver == null)
                    _GameOver = new GameOver();
                return _GameOver;
            }
            set { _GameOver = value; }
        }
        public virtual GameOngoing GameOngoing
        {
            get
            {
                if (_GameOngoing == null)
                    _GameOngoing = new GameOngoing();
                return _GameOngoing;
            }
            set { _GameOngoing = value; }
        }
        public virtual GameSettingUp GameSettingUp
        {
            get
            {
                if (_GameSettingUp == null)
                    _GameSettingUp = new GameSettingUp();
                return _GameSettingUp;
            }
            set { _GameSettingUp = value; }
        }

        private GameReady _GameReady;
        private GameOver _GameOver;
        private GameOngoing _GameOngoing;
        private GameSettingUp _GameSettingUp;
        #endregion

        /// <summary>
        /// Must run before any shortcut transition method on the states, because their
        /// StateTransition properties stay null until they are assigned here.
        /// </summary>
        public override void Compose(List<State> states)
        {
            base.Compose(states);
            // Transitions
            // initialize the states
            #region GameReady Initialize
            GameReady.GameStart = new StateTransition("GameStart", GameReady, GameOngoing);
            Transitions.Add(GameReady.GameStart);
            // GameExit from GameReady returns to GameSettingUp, so SetupGame followed by ExitGame
            // leaves the game in GameSettingUp again.
            GameReady.GameExit = new StateTransition("GameExit", GameReady, GameSettingUp);
            Transitions.Add(GameReady.GameExit);
            GameReady.AddTrigger(GameStart, GameReady.GameStart);
            GameReady.AddTrigger(GameExit, GameReady.GameExit);
            GameReady.StateMachine = this; 
            states.Add(GameReady);
            #endregion
            #region GameOver Initialize
            // GameOver has no GameStart or GameFinish transition; after a finish, only GameReset
            // or GameExit can move it, both to GameSettingUp, so a replay runs through
            // GameSettingUp, GameReady and GameOngoing again.
            GameOver.GameReset = new StateTransition("GameReset", GameOver, GameSettingUp);
            Transitions.Add(GameOver.GameReset);
            GameOver.GameExit = new StateTransition("GameExit", GameOver, GameSettingUp);
            Transitions.Add(GameOver.GameExit);
            GameOver.AddTrigger(GameReset, GameOver.GameReset);
            GameOver.AddTrigger(GameExit, GameOver.GameExit);
            GameOver.StateMachine = this; 
            states.Add(GameOver);
            #endregion
            #region GameOngoing Initialize
            // GameOngoing accepts three triggers. Tracing from GameReady, StartGame gives
            // GameOngoing; FinishGame then gives GameOver, while ReloadGame or ExitGame gives
            // GameSettingUp instead.
            GameOngoing.GameFinish = new StateTransition("GameFinish", GameOngoing, GameOver);
            Transitions.Add(GameOngoing.GameFinish);
            GameOngoing.GameReset = new StateTransition("GameReset", GameOngoing, GameSettingUp);
            Transitions.Add(GameOngoing.GameReset);
            GameOngoing.GameExit = new StateTransition("GameExit", GameOngoing, GameSettingUp);
            Transitions.Add(GameOngoing.GameExit);
            GameOngoing.AddTrigger(GameFinish, GameOngoing.GameFinish);
            GameOngoing.AddTrigger(GameReset, GameOngoing.GameReset);
            GameOngoing.AddTrigger(GameExit, GameOngoing.GameExit);
            GameOngoing.StateMachine = this; 
            states.Add(GameOngoing);
            #endregion
            #region GameSettingUp Initialize
            // GameSettingUp has a single outgoing transition, so GameSetup is the only way out of
            // the start state.
            GameSettingUp.GameSetup = new StateTransition("GameSetup", GameSettingUp, GameReady);
            Transitions.Add(GameSettingUp.GameSetup);
            GameSettingUp.AddTrigger(GameSetup, GameSettingUp.GameSetup);
            GameSettingUp.StateMachine = this; 
            states.Add(GameSettingUp);
            #endregion
        }
    }
    
    /// <summary>
    /// Ready state, reached from GameSettingUp by GameSetup; GameStateMachine.Compose assigns both
    /// of its transition properties.
    /// </summary>
    public class GameReady : State
    {
        public GameReady()
        {
        }
        
        public StateTransition GameStart
        {
            get { return _GameStart; }
            set { _GameStart = value; }
        }
        
        public StateTransition GameExit
        {
            get { return _GameExit; }
            set { _GameExit = value; }
        }
        
        private StateTransition _GameStart;
        private StateTransition _GameExit;

        #region Shortcuts
        
        /// <summary>
        /// This fixed name is what Write stores and what Read passes to SetState, so saved values
        /// depend on it staying the same.
        /// </summary>
        public override string Name
        {
            get { return "GameReady"; }
        }	
		
        /// <summary>
        /// Calls Transition with the GameStart transition set in Compose, which moves to
        /// GameOngoing; before Compose the argument is null.
        /// </summary>
        public virtual void GameStartTransition()
        {
            Transition(GameStart);
        }
        
        public virtual void GameExitTransition()
        {
            Transition(GameExit);
        }
        #endregion
    }
    
    /// <summary>
    /// End-of-play state, reached from GameOngoing by GameFinish; it can leave only through
    /// GameReset or GameExit.
    /// </summary>
    public class GameOver : State
    {
        public GameOver()
        {
        }
        
        public StateTransition GameReset
        {
            get { return _GameReset; }
            set { _GameReset = value; }
        }
        
        public StateTransition GameExit
        {
            get { return _GameExit; }
            set { _GameExit = value; }
        }
        
        private StateTransition _GameReset;
        private StateTransition _GameExit;

        #region Shortcuts
        
        public override string Name
        {
            get { return "GameOver"; }
        }	
		
        /// <summary>
        /// Both shortcuts here lead to GameSettingUp, each through its own named transition.
        /// </summary>
        public virtual void GameResetTransition()
        {
            Transition(GameReset);
        }
        
        public virtual void GameExitTransition()
        {
            Transition(GameExit);
        }
        #endregion
    }
    
    /// <summary>
    /// Active play state, entered from GameReady by GameStart; it is the only state that accepts
    /// GameFinish.
    /// </summary>
    public class GameOngoing : State
    {
        public GameOngoing()
        {
        }
        
        public StateTransition GameFinish
        {
            get { return _GameFinish; }
            set { _GameFinish = value; }
        }
        
        public StateTransition GameReset
        {
            get { return _GameReset; }
            set { _GameReset = value; }
        }
        
        public StateTransition GameExit
        {
            get { return _GameExit; }
            set { _GameExit = value; }
        }
        
        private StateTransition _GameFinish;
        private StateTransition _GameReset;
        private StateTransition _GameExit;

        #region Shortcuts
        
        public override string Name
        {
            get { return "GameOngoing"; }
        }	
		
        /// <summary>
        /// Moves to GameOver through the transition assigned in Compose.
        /// </summary>
        public virtual void GameFinishTransition()
        {
            Transition(GameFinish);
        }
        
        public virtual void GameResetTransition()
        {
            Transition(GameReset);
        }
        
        public virtual void GameExitTransition()
        {
            Transition(GameExit);
        }
        #endregion
    }
}
