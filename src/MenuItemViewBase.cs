#pragma warning disable 0108
namespace Draterex
{
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using System;
    
    
    /// <summary>
    /// Base view for an animated menu item. Start and end positions, an Animated flag and a tween
    /// name are seeded from the inspector, and the item's state machine is bound to four state
    /// hooks.
    /// </summary>
    public class MenuItemViewBase : ViewBase
    {
        /// <summary>
        /// The name of this view models type
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of the view model for this view, this type will be instantiated
        /// when the view is enabed
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MenuItemViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public MenuItemViewModel MenuItem
        {
            get
            {
                // Direct cast: this throws for any view model that is not a MenuItemViewModel, and
                // the property returns null before initialization.
                return ((MenuItemViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// This method populates the viewmodels properties with the values entered
        /// in the editor (designer)
        /// </summary>
        /// <param name="model">The vie wmodel</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            MenuItemViewModel concreteModel = ((MenuItemViewModel)(model));
            // Positions are Vector3 values and are copied by value, so later edits to the view
            // fields do not reach the view model.
            concreteModel.StartPosition = this._StartPosition;
            concreteModel.EndPosition = this._EndPosition;
            concreteModel.Animated = this._Animated;
            // TweenType is a free-form string passed through unvalidated. Any unknown or empty
            // name is left to whatever consumes it.
            concreteModel.TweenType = this._TweenType;
        }
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public UnityEngine.Vector3 _StartPosition;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public UnityEngine.Vector3 _EndPosition;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _Animated;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public string _TweenType;
        
        [UnityEngine.Serialization.FormerlySerializedAs("_StartPositiononlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("StartPosition")]
        [UnityEngine.HideInInspector()]
        protected bool _StartPositionOnlyWhenChanged;
        
        [uFrame.Attributes.UFGroup("EndPosition")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_EndPositiononlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _EndPositionOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAs("_AnimatedonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("Animated")]
        [UnityEngine.SerializeField()]
        protected bool _AnimatedOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_TweenTypeonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("TweenType")]
        protected bool _TweenTypeOnlyWhenChanged;
        
        /// <summary>
        /// MenuItemState has an OnlyWhenChanged flag but no inspector value, because the state
        /// comes from the view model's state machine.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("MenuItemState")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_MenuItemStateonlyWhenChanged")]
        protected bool _MenuItemStateOnlyWhenChanged;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // Bindings depend on MenuItem, which is resolved in base.Bind, so they must come after
            // it.
            base.Bind();
            if (_BindStartPosition)
            {
                ViewBindings.BindProperty<UnityEngine.Vector3>(this, MenuItem.@StartPositionProperty, StartPositionChanged, _StartPositionOnlyWhenChanged);
            }
            if (_BindEndPosition)
            {
                ViewBindings.BindProperty<UnityEngine.Vector3>(this, MenuItem.@EndPositionProperty, EndPositionChanged, _EndPositionOnlyWhenChanged);
            }
            if (_BindAnimated)
            {
                ViewBindings.BindProperty<System.Boolean>(this, MenuItem.@AnimatedProperty, AnimatedChanged, _AnimatedOnlyWhenChanged);
            }
            if (_BindTweenType)
            {
                ViewBindings.BindProperty<System.String>(this, MenuItem.@TweenTypeProperty, TweenTypeChanged, _TweenTypeOnlyWhenChanged);
            }
            if (_BindMenuItemState)
            {
                // BindStateProperty feeds state objects. With the flag false, the current state is
                // also pushed on bind, so the matching On... hook runs once at startup.
                ViewBindings.BindStateProperty<Invert.StateMachine.State>(this, MenuItem.@MenuItemStateProperty, MenuItemStateChanged, _MenuItemStateOnlyWhenChanged);
            }
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("StartPosition")]
        public bool _BindStartPosition = true;
        
        /// <summary>
        /// Called when the value of StartPosition changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void StartPositionChanged(UnityEngine.Vector3 arg1)
        {
        }
        
        [uFrame.Attributes.UFToggleGroup("EndPosition")]
        [UnityEngine.HideInInspector()]
        public bool _BindEndPosition = true;
        
        /// <summary>
        /// Called when the value of EndPosition changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void EndPositionChanged(UnityEngine.Vector3 arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("Animated")]
        public bool _BindAnimated = true;
        
        /// <summary>
        /// Called when the value of Animated changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void AnimatedChanged(bool arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("TweenType")]
        public bool _BindTweenType = true;
        
        /// <summary>
        /// Called when the value of TweenType changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void TweenTypeChanged(string arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("MenuItemState")]
        public bool _BindMenuItemState = true;
        
        /// <summary>
        /// Executes when the MenuItem's State is changed
        /// </summary>
        /// <param name="obj"></param>
        public virtual void MenuItemStateChanged(Invert.StateMachine.State arg1)
        {
            // These are separate "is" checks, so a state deriving from several of these classes
            // runs every matching hook, in the listed order.
            if ((arg1 is MenuItemStart))
            {
                this.OnMenuItemStart();
            }
            if ((arg1 is MenuItemAnimateIn))
            {
                this.OnMenuItemAnimateIn();
            }
            if ((arg1 is MenuItemIdle))
            {
                this.OnMenuItemIdle();
            }
            if ((arg1 is MenuItemAnimateOut))
            {
                this.OnMenuItemAnimateOut();
            }
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuItemStart
        /// </summary>
        public virtual void OnMenuItemStart()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuItemAnimateIn
        /// </summary>
        public virtual void OnMenuItemAnimateIn()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuItemIdle
        /// </summary>
        public virtual void OnMenuItemIdle()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuItemAnimateOut
        /// </summary>
        public virtual void OnMenuItemAnimateOut()
        {
        }
        
        /// <summary>
        /// Executes the AnimateIn command with no argument
        /// </summary>
        public virtual void ExecuteAnimateIn()
        {
            MenuItem.AnimateIn.OnNext(new AnimateInCommand()
            {
                Sender = MenuItem
            });
        }
        
        /// <summary>
        /// Executes the AnimateOut command with no argument
        /// </summary>
        public virtual void ExecuteAnimateOut()
        {
            MenuItem.AnimateOut.OnNext(new AnimateOutCommand()
            {
                Sender = MenuItem
            });
        }
        
        /// <summary>
        /// Executes the FinishAnimating command with no argument
        /// </summary>
        public virtual void ExecuteFinishAnimating()
        {
            MenuItem.FinishAnimating.OnNext(new FinishAnimatingCommand()
            {
                Sender = MenuItem
            });
        }
        
        /// <summary>
        /// Executes the AnimateIn command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteAnimateIn(AnimateInCommand command)
        {
            // This overwrites any Sender on the supplied command before publishing it.
            command.Sender = this.MenuItem;
            MenuItem.AnimateIn.OnNext(command);
        }
        
        /// <summary>
        /// Executes the AnimateOut command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteAnimateOut(AnimateOutCommand command)
        {
            command.Sender = this.MenuItem;
            MenuItem.AnimateOut.OnNext(command);
        }
        
        /// <summary>
        /// Executes the FinishAnimating command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteFinishAnimating(FinishAnimatingCommand command)
        {
            command.Sender = this.MenuItem;
            MenuItem.FinishAnimating.OnNext(command);
        }
    }
}
#pragma warning restore 0108
