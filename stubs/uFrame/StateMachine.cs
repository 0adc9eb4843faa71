// Replacement for uFrame's state machines (Invert.StateMachine): a machine is an observable
// property holding its current state; a trigger fires the transition its current state maps to it.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;

namespace Invert.StateMachine
{
    public class StateTransition
    {
        public StateTransition(string name, State from, State to) { Name = name; From = from; To = to; }
        public string Name { get; set; }
        public State From { get; set; }
        public State To { get; set; }
    }

    public class StateMachineTrigger
    {
        public StateMachineTrigger(StateMachine stateMachine, string name) { StateMachine = stateMachine; Name = name; }
        public StateMachine StateMachine { get; private set; }
        public string Name { get; private set; }

        public void OnNext(bool value)
        {
            if (value) StateMachine.Trigger(this);
        }
    }

    public class State
    {
        readonly Dictionary<StateMachineTrigger, StateTransition> triggers = new Dictionary<StateMachineTrigger, StateTransition>();
        public virtual string Name { get { return GetType().Name; } }
        public StateMachine StateMachine { get; set; }

        public void AddTrigger(StateMachineTrigger trigger, StateTransition transition) { triggers[trigger] = transition; }
        internal StateTransition TransitionFor(StateMachineTrigger trigger)
        {
            StateTransition t;
            return triggers.TryGetValue(trigger, out t) ? t : null;
        }

        public void Transition(StateTransition transition) { StateMachine.Transition(transition); }
        public override string ToString() { return Name; }
    }

    public class StateMachine : P<State>
    {
        public StateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
            Compose(States);
            if (StartState != null) base.Value = StartState;
        }

        public List<State> States { get; } = new List<State>();
        public List<StateTransition> Transitions { get; } = new List<StateTransition>();
        public virtual State StartState { get { return null; } }

        public virtual void Compose(List<State> states) { }

        internal void Trigger(StateMachineTrigger trigger)
        {
            var transition = Value?.TransitionFor(trigger);
            if (transition != null) Transition(transition);
        }

        // Moves to the transition's target when the machine is in the transition's source state.
        public void Transition(StateTransition transition)
        {
            if (transition != null && transition.From == Value) Value = transition.To;
        }

        public void SetState(string stateName)
        {
            var state = States.FirstOrDefault(s => s.Name == stateName);
            if (state != null) Value = state;
        }
        public void SetState<TState>() where TState : State { var s = States.OfType<TState>().FirstOrDefault(); if (s != null) Value = s; }
    }
}
