/*
 * Defines a state machine state that holds one outgoing transition, GameSetup, and fires it on
 * request through the inherited Transition method.
 */
using UnityEngine;
using Invert.StateMachine;

namespace Draterex
{
    public class GameSettingUp : Invert.StateMachine.State {
        
        private Invert.StateMachine.StateTransition _GameSetup;
        
        public GameSettingUp() {
        }
        
        public Invert.StateMachine.StateTransition GameSetup {
            get {
                return _GameSetup;
            }
            set {
                _GameSetup = value;
            }
        }
        
        public override string Name {
            get {
                return "GameSettingUp";
            }
        }
        
        /// <summary>
        /// GameSetup is null until something assigns it, so calling this first passes null to
        /// Transition.
        /// </summary>
        public virtual void GameSetupTransition() {
            this.Transition(this.GameSetup);
        }
    }
}
