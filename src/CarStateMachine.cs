/*
 * Defines the car's two-state machine on uFrame's state machine library. Triggers and states are
 * created lazily on first access, and the machine starts in CarIdle. Compose gives each state its
 * transition, registers that transition, binds the trigger that fires it and adds the state to the
 * list. Until Compose runs, no state has a trigger attached.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using Invert.StateMachine;
using System.Collections.Generic;

namespace Draterex
{
    /// <summary>
    /// Two states: idle goes to driving on Drive, driving goes back to idle on Stop.
    /// </summary>
    public class CarStateMachine : StateMachine
    {
        public CarStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        /// <summary>
        /// Parameterless form with no owning view model and an empty property name.
        /// </summary>
        public CarStateMachine() : base((ViewModel)null, String.Empty)
        {
        }

        public override State StartState
        {
            get { return CarIdle; }
        }

        public virtual StateMachineTrigger Drive
        {
            get
            {
                // Lazy creation returns the same trigger on every access, so the trigger bound in
                // Compose is the one callers fire. Assigning a new one through the setter after
                // Compose leaves the states bound to the old one.
                if (_Drive == null)
                    _Drive = new StateMachineTrigger(this, "Drive");
                return _Drive;
            }
            set { _Drive = value; }
        }

        public virtual StateMachineTrigger Stop
        {
            get
            {
                if (_Stop == null)
                    _Stop = new StateMachineTrigger(this, "Stop");
                return _Stop;
            }
            set { _Stop = value; }
        }

        private StateMachineTrigger _Drive;
        private StateMachineTrigger _Stop;

        #region State Declarations

        public virtual CarIdle CarIdle
        {
            get
            {
                if (_CarIdle == null)
                    _CarIdle = new CarIdle();
                return _CarIdle;
            }
            set { _CarIdle = value; }
        }

        public virtual CarDrive CarDrive
        {
            get
            {
                if (_CarDrive == null)
                    _CarDrive = new CarDrive();
                return _CarDrive;
            }
            set { _CarDrive = value; }
        }

        private CarIdle _CarIdle;
        private CarDrive _CarDrive;

        #endregion

        public override void Compose(List<State> states)
        {
            base.Compose(states);
            // Transitions
            // initialize the states
            #region CarIdle Initialize
            CarIdle.Drive = new StateTransition("Drive", CarIdle, CarDrive);
            // Each transition goes into Transitions and is also attached to its source state under
            // its trigger. The state gets its StateMachine back-reference before it joins states.
            Transitions.Add(CarIdle.Drive);
            CarIdle.AddTrigger(Drive, CarIdle.Drive);
            CarIdle.StateMachine = this; 
            states.Add(CarIdle);
            #endregion

            #region CarDrive Initialize
            // Stop leads back to CarIdle, so the two states form a loop. Firing Stop while idle
            // finds no transition attached to CarIdle.
            CarDrive.Stop = new StateTransition("Stop", CarDrive, CarIdle);
            Transitions.Add(CarDrive.Stop);
            CarDrive.AddTrigger(Stop, CarDrive.Stop);
            CarDrive.StateMachine = this; 
            states.Add(CarDrive);
            #endregion
        }
    }
}
