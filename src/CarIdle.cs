/*
 * A state named CarIdle whose one outgoing transition is Drive, which DriveTransition fires.
 */
using Invert.StateMachine;
using uFrame.IOC;
using UnityEngine;
namespace Draterex {
    public class CarIdle: State {
        
        /// <summary>
        /// Backing field for Drive; it stays null until a transition is assigned.
        /// </summary>
        private StateTransition _Drive;
        
        public StateTransition Drive {
            get {
                return this._Drive;
            }
            set {
                this._Drive = value;
            }
        }
        
        public override string Name {
            get {
                return "CarIdle";
            }
        }
        
        public virtual void DriveTransition() {
            // Passes the current Drive value to the inherited Transition method.
            this.Transition(this.Drive);
        }
    }
}
