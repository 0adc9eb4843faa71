/*
 * Defines two four-state animation cycles for menus as uFrame state machines, plus the state
 * classes they use. Each machine creates its triggers and states lazily, and Compose wires them
 * together: for each state it builds one StateTransition, adds it to Transitions, pairs it with a
 * machine-level trigger through AddTrigger, points the state back at the machine and appends it to
 * the states list. SubMenuState loops Primed, AnimateOpen, Idle, AnimateClose and back to Primed.
 * MenuItemStateMachine loops Start, AnimateIn, Idle, AnimateOut and back to Start. In both
 * machines one trigger serves two states, so what a trigger does depends on the current state.
 */
using System.Collections.Generic;
using Invert.StateMachine;
using uFrame.MVVM;
namespace Draterex
{
    /// <summary>
    /// Sub menu cycle. For example, starting in MenuPrimed, firing MenuAnimateOpening, then
    /// MenuAnimateFinished, then MenuAnimateClosing, then MenuAnimateFinished again passes through
    /// MenuAnimateOpen, MenuIdle and MenuAnimateClose and ends back in MenuPrimed.
    /// </summary>
    public class SubMenuState : StateMachine
    {
        /// <summary>
        /// These backing fields stay null until the matching property is first read; each property
        /// then creates one instance and keeps returning it.
        /// </summary>
        private StateMachineTrigger _MenuAnimateOpening;
        private StateMachineTrigger _MenuAnimateFinished;
        private StateMachineTrigger _MenuAnimateClosing;
        private MenuAnimateClose _MenuAnimateClose;
        private MenuIdle _MenuIdle;
        private MenuPrimed _MenuPrimed;
        private MenuAnimateOpen _MenuAnimateOpen;

        /// <summary>
        /// Binds the machine to a view model property by name; both values are passed unchanged to
        /// the base StateMachine.
        /// </summary>
        public SubMenuState(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        /// <summary>
        /// Builds a machine with a null view model and an empty property name.
        /// </summary>
        public SubMenuState() : base(null, string.Empty)
        {

        }

        /// <summary>
        /// A sub menu begins in MenuPrimed, the only state whose outgoing trigger is
        /// MenuAnimateOpening.
        /// </summary>
        public override State StartState
        {
            get { return MenuPrimed; }
        }

        /// <summary>
        /// Created on first read with this machine as owner and the name "MenuAnimateOpening".
        /// Later reads return the same object, and Compose relies on that when it pairs the trigger
        /// with MenuPrimed.
        /// </summary>
        public virtual StateMachineTrigger MenuAnimateOpening
        {
            get { if (_MenuAnimateOpening == null)
            {
                _MenuAnimateOpening = new StateMachineTrigger(this, "MenuAnimateOpening");

            }
            return _MenuAnimateOpening; }
            set { _MenuAnimateOpening = value;
            }
        }

        public virtual StateMachineTrigger MenuAnimateFinished
        {
            get { if (_MenuAnimateFinished == null)
            {
                _MenuAnimateFinished = new StateMachineTrigger(this, "MenuAnimateFinished");

            }
            return _MenuAnimateFinished; }
            set { _MenuAnimateFinished = value;
            }
        }

        public virtual StateMachineTrigger MenuAnimateClosing
        {
            get { if (_MenuAnimateClosing == null)
            {
                _MenuAnimateClosing = new StateMachineTrigger(this, "MenuAnimateClosing");

            }
            return _MenuAnimateClosing; }
            set { _MenuAnimateClosing = value;
            }
        }

        /// <summary>
        /// Each state getter caches its instance. Compose reads these properties several times, for
        /// example MenuPrimed first as the target of MenuAnimateClose's transition and again as a
        /// source, so they must return the same object. Assigning a new state after Compose leaves
        /// the existing transitions pointing at the old one.
        /// </summary>
        public virtual MenuAnimateClose MenuAnimateClose
        {
            get { if (_MenuAnimateClose == null)
            {
                _MenuAnimateClose = new MenuAnimateClose();

            }
            return _MenuAnimateClose; }
            set { _MenuAnimateClose = value;
            }
        }

        public virtual MenuIdle MenuIdle
        {
            get { if (_MenuIdle == null)
            {
                _MenuIdle = new MenuIdle();

            }
            return _MenuIdle; }
            set { _MenuIdle = value;
            }
        }

        public virtual MenuPrimed MenuPrimed
        {
            get { if (_MenuPrimed == null)
            {
                _MenuPrimed = new MenuPrimed();

            }
            return _MenuPrimed; }
            set { _MenuPrimed = value;
            }
        }

        public virtual MenuAnimateOpen MenuAnimateOpen
        {
            get { if (_MenuAnimateOpen == null)
            {
                _MenuAnimateOpen = new MenuAnimateOpen();

            }
            return _MenuAnimateOpen; }
            set { _MenuAnimateOpen = value;
            }
        }
        /// <summary>
        /// Each block below gives one state its single outgoing transition. The StateTransition
        /// names its source and target, goes into Transitions, and is paired with the shared
        /// trigger on that state; the state then gets its machine reference and is added to the
        /// list. The list order follows these blocks, while the start state comes from StartState.
        /// </summary>
        public override void Compose(List<State> states)
        {
            base.Compose(states);
            // MenuAnimateClose returns to MenuPrimed on MenuAnimateFinished, which closes the
            // loop.
            MenuAnimateClose.MenuAnimateFinished = new StateTransition("MenuAnimateFinished", MenuAnimateClose, MenuPrimed);
            Transitions.Add(MenuAnimateClose.MenuAnimateFinished);
            // AddTrigger is called on the state, so the same MenuAnimateFinished trigger can map
            // to a different transition on MenuAnimateOpen below.
            MenuAnimateClose.AddTrigger(MenuAnimateFinished, MenuAnimateClose.MenuAnimateFinished);
            MenuAnimateClose.StateMachine = this;
            states.Add(MenuAnimateClose);
            MenuIdle.MenuAnimateClosing = new StateTransition("MenuAnimateClosing", MenuIdle, MenuAnimateClose);
            Transitions.Add(MenuIdle.MenuAnimateClosing);
            MenuIdle.AddTrigger(MenuAnimateClosing, MenuIdle.MenuAnimateClosing);
            MenuIdle.StateMachine = this;
            states.Add(MenuIdle);
            MenuPrimed.MenuAnimateOpening = new StateTransition("MenuAnimateOpening", MenuPrimed, MenuAnimateOpen);
            Transitions.Add(MenuPrimed.MenuAnimateOpening);
            MenuPrimed.AddTrigger(MenuAnimateOpening, MenuPrimed.MenuAnimateOpening);
            MenuPrimed.StateMachine = this;
            states.Add(MenuPrimed);
            // Same trigger as on MenuAnimateClose, but here it leads from MenuAnimateOpen to
            // MenuIdle.
            MenuAnimateOpen.MenuAnimateFinished = new StateTransition("MenuAnimateFinished", MenuAnimateOpen, MenuIdle);
            Transitions.Add(MenuAnimateOpen.MenuAnimateFinished);
            MenuAnimateOpen.AddTrigger(MenuAnimateFinished, MenuAnimateOpen.MenuAnimateFinished);
            MenuAnimateOpen.StateMachine = this;
            states.Add(MenuAnimateOpen);
        }
    }
    /// <summary>
    /// Menu item cycle in which AnimateMenuItem starts an animation and EndAnimation finishes it.
    /// From MenuItemStart, AnimateMenuItem moves to MenuItemAnimateIn and EndAnimation moves to
    /// MenuItemIdle. A second AnimateMenuItem moves to MenuItemAnimateOut, and EndAnimation returns
    /// to MenuItemStart.
    /// </summary>
    public class MenuItemStateMachine : StateMachine
    {
        private StateMachineTrigger _AnimateMenuItem;
        private StateMachineTrigger _EndAnimation;
        private MenuItemStart _MenuItemStart;
        private MenuItemAnimateIn _MenuItemAnimateIn;
        private MenuItemIdle _MenuItemIdle;
        private MenuItemAnimateOut _MenuItemAnimateOut;

        public MenuItemStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        public MenuItemStateMachine() : base(null, string.Empty)
        {

        }

        /// <summary>
        /// Menu items begin in MenuItemStart.
        /// </summary>
        public override State StartState
        {
            get { return MenuItemStart; }
        }

        /// <summary>
        /// Shared by MenuItemStart and MenuItemIdle. It is created once, so both AddTrigger calls
        /// in Compose receive the same object.
        /// </summary>
        public virtual StateMachineTrigger AnimateMenuItem
        {
            get { if (_AnimateMenuItem == null)
            {
                _AnimateMenuItem = new StateMachineTrigger(this, "AnimateMenuItem");

            }
            return _AnimateMenuItem; }
            set { _AnimateMenuItem = value;
            }
        }

        /// <summary>
        /// Shared by MenuItemAnimateIn and MenuItemAnimateOut and created once, on first read.
        /// </summary>
        public virtual StateMachineTrigger EndAnimation
        {
            get { if (_EndAnimation == null)
            {
                _EndAnimation = new StateMachineTrigger(this, "EndAnimation");

            }
            return _EndAnimation; }
            set { _EndAnimation = value;
            }
        }

        /// <summary>
        /// Each state getter creates and caches one instance, as in SubMenuState.
        /// </summary>
        public virtual MenuItemStart MenuItemStart
        {
            get { if (_MenuItemStart == null)
            {
                _MenuItemStart = new MenuItemStart();

            }
            return _MenuItemStart; }
            set { _MenuItemStart = value;
            }
        }

        public virtual MenuItemAnimateIn MenuItemAnimateIn
        {
            get { if (_MenuItemAnimateIn == null)
            {
                _MenuItemAnimateIn = new MenuItemAnimateIn();

            }
            return _MenuItemAnimateIn; }
            set { _MenuItemAnimateIn = value;
            }
        }

        public virtual MenuItemIdle MenuItemIdle
        {
            get { if (_MenuItemIdle == null)
            {
                _MenuItemIdle = new MenuItemIdle();

            }
            return _MenuItemIdle; }
            set { _MenuItemIdle = value;
            }
        }

        public virtual MenuItemAnimateOut MenuItemAnimateOut
        {
            get { if (_MenuItemAnimateOut == null)
            {
                _MenuItemAnimateOut = new MenuItemAnimateOut();

            }
            return _MenuItemAnimateOut; }
            set { _MenuItemAnimateOut = value;
            }
        }
        /// <summary>
        /// Mirrors SubMenuState.Compose: four blocks, one outgoing transition per state.
        /// </summary>
        public override void Compose(List<State> states)
        {
            base.Compose(states);
            MenuItemStart.AnimateMenuItem = new StateTransition("AnimateMenuItem", MenuItemStart, MenuItemAnimateIn);
            Transitions.Add(MenuItemStart.AnimateMenuItem);
            MenuItemStart.AddTrigger(AnimateMenuItem, MenuItemStart.AnimateMenuItem);
            MenuItemStart.StateMachine = this;
            states.Add(MenuItemStart);
            MenuItemAnimateIn.EndAnimation = new StateTransition("EndAnimation", MenuItemAnimateIn, MenuItemIdle);
            Transitions.Add(MenuItemAnimateIn.EndAnimation);
            MenuItemAnimateIn.AddTrigger(EndAnimation, MenuItemAnimateIn.EndAnimation);
            MenuItemAnimateIn.StateMachine = this;
            states.Add(MenuItemAnimateIn);
            // Idle reuses AnimateMenuItem but leads to MenuItemAnimateOut, so the second firing of
            // that trigger plays the outgoing animation.
            MenuItemIdle.AnimateMenuItem = new StateTransition("AnimateMenuItem", MenuItemIdle, MenuItemAnimateOut);
            Transitions.Add(MenuItemIdle.AnimateMenuItem);
            MenuItemIdle.AddTrigger(AnimateMenuItem, MenuItemIdle.AnimateMenuItem);
            MenuItemIdle.StateMachine = this;
            states.Add(MenuItemIdle);
            // EndAnimation from MenuItemAnimateOut returns to MenuItemStart, where AnimateMenuItem
            // can start the cycle again.
            MenuItemAnimateOut.EndAnimation = new StateTransition("EndAnimation", MenuItemAnimateOut, MenuItemStart);
            Transitions.Add(MenuItemAnimateOut.EndAnimation);
            MenuItemAnimateOut.AddTrigger(EndAnimation, MenuItemAnimateOut.EndAnimation);
            MenuItemAnimateOut.StateMachine = this;
            states.Add(MenuItemAnimateOut);
        }
    }
    /// <summary>
    /// Each state class holds one outgoing StateTransition, which the owning machine's Compose
    /// assigns; until then the property is null.
    /// </summary>
    public class MenuItemStart : State
    {
        private StateTransition _AnimateMenuItem;

        public MenuItemStart()
        {

        } 
        public StateTransition AnimateMenuItem
        { 
          get
          {
              return _AnimateMenuItem;
          }
            set
            {
                _AnimateMenuItem = value;
            }
        }
        /// <summary>
        /// A fixed name that matches the class name.
        /// </summary>
        public override string Name
        {
            get { return "MenuItemStart"; }
        }
        /// <summary>
        /// Requests the stored transition, which has a target only after Compose has run.
        /// </summary>
        public virtual void AnimateMenuItemTransition()
        {
            Transition(AnimateMenuItem);
        }
    }
    public class MenuItemAnimateIn : State
    {
        private StateTransition _EndAnimation;

        public MenuItemAnimateIn()
        {

        } 
        public StateTransition EndAnimation
        { 
          get
          {
              return _EndAnimation;
          }
            set
            {
                _EndAnimation = value;
            }
        }
        public override string Name
        {
            get { return "MenuItemAnimateIn"; }
        }
        public virtual void EndAnimationTransition()
        {
            Transition(EndAnimation);
        }
    }
    /// <summary>
    /// Uses the same AnimateMenuItem name as MenuItemStart, but Compose gives this state a
    /// transition to MenuItemAnimateOut.
    /// </summary>
    public class MenuItemIdle : State
    {
        private StateTransition _AnimateMenuItem;

        public MenuItemIdle()
        {

        } 
        public StateTransition AnimateMenuItem
        { 
          get
          {
              return _AnimateMenuItem;
          }
            set
            {
                _AnimateMenuItem = value;
            }
        }
        public override string Name
        {
            get { return "MenuItemIdle"; }
        }
        public virtual void AnimateMenuItemTransition()
        {
            Transition(AnimateMenuItem);
        }
    }
    public class MenuItemAnimateOut : State
    {
        private StateTransition _EndAnimation;

        public MenuItemAnimateOut()
        {

        } 
        public StateTransition EndAnimation
        { 
          get
          {
              return _EndAnimation;
          }
            set
            {
                _EndAnimation = value;
            }
        }
        public override string Name
        {
            get { return "MenuItemAnimateOut"; }
        }
        public virtual void EndAnimationTransition()
        {
            Transition(EndAnimation);
        }
    }
    /// <summary>
    /// Closing animation state of SubMenuState; its only way out is MenuAnimateFinished, back to
    /// MenuPrimed.
    /// </summary>
    public class MenuAnimateClose : State
    {
        private StateTransition _MenuAnimateFinished;

        public MenuAnimateClose()
        {

        } 
        public StateTransition MenuAnimateFinished
        { 
          get
          {
              return _MenuAnimateFinished;
          }
            set
            {
                _MenuAnimateFinished = value;
            }
        }
        public override string Name
        {
            get { return "MenuAnimateClose"; }
        }
        public virtual void MenuAnimateFinishedTransition()
        {
            Transition(MenuAnimateFinished);
        }
    }
    /// <summary>
    /// Open, resting state; its only way out is MenuAnimateClosing, into MenuAnimateClose.
    /// </summary>
    public class MenuIdle : State
    {
        private StateTransition _MenuAnimateClosing;

        public MenuIdle()
        {

        } 
        public StateTransition MenuAnimateClosing
        { 
          get
          {
              return _MenuAnimateClosing;
          }
            set
            {
                _MenuAnimateClosing = value;
            }
        }
        public override string Name
        {
            get { return "MenuIdle"; }
        }
        public virtual void MenuAnimateClosingTransition()
        {
            Transition(MenuAnimateClosing);
        }
    }
    /// <summary>
    /// Start state of SubMenuState; it can move on only through MenuAnimateOpening.
    /// </summary>
    public class MenuPrimed : State
    {
        private StateTransition _MenuAnimateOpening;

        public MenuPrimed()
        {

        } 
        public StateTransition MenuAnimateOpening
        { 
          get
          {
              return _MenuAnimateOpening;
          }
            set
            {
                _MenuAnimateOpening = value;
            }
        }
        public override string Name
        {
            get { return "MenuPrimed"; }
        }
        public virtual void MenuAnimateOpeningTransition()
        {
            Transition(MenuAnimateOpening);
        }
    }
    /// <summary>
    /// Opening animation state; MenuAnimateFinished leads on to MenuIdle.
    /// </summary>
    public class MenuAnimateOpen : State
    {
        private StateTransition _MenuAnimateFinished;

        public MenuAnimateOpen()
        {

        } 
        public StateTransition MenuAnimateFinished
        { 
          get
          {
              return _MenuAnimateFinished;
          }
            set
            {
                _MenuAnimateFinished = value;
            }
        }
        public override string Name
        {
            get { return "MenuAnimateOpen"; }
        }
        public virtual void MenuAnimateFinishedTransition()
        {
            Transition(MenuAnimateFinished);
        }
    }
}
