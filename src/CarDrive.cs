/*
 * A state named CarDrive whose one outgoing transition is Stop, which StopTransition fires.
 */
using Invert.StateMachine;
using uFrame.IOC;
using UnityEngine;
namespace Draterex {
    public class CarDrive: State {
        
        /// <summary>
        /// Backing field for Stop; it stays null until a transition is assigned.
        /// </summary>
        private StateTransition _Stop;
        
        public StateTransition Stop {
            get {
                return this._Stop;
            }
            set {
                this._Stop = value;
            }
        }
        
        public override string Name {
            get {
                return "CarDrive";
            }
        }
        
        public virtual void StopTransition() {
            // Passes the current Stop value to the inherited Transition method.
            this.Transition(this.Stop);
        }
    }
}
