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
    /// Base view for a sub-menu. It copies the inspector values into a SubMenuViewModel when the
    /// view model is initialized. It then binds the Transitions collection and the menu state
    /// machine, and forwards the open, close, finish-animation and add-to-menu-manager commands.
    /// </summary>
    public class SubMenuViewBase : ViewBase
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
                return typeof(SubMenuViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public SubMenuViewModel SubMenu
        {
            get
            {
                // This is a direct cast, not an "as" cast. A view model of any other type throws
                // here instead of yielding null, so ViewModelType and this cast must name the same
                // type.
                return ((SubMenuViewModel)(base.ViewModelObject));
            }
        }
        
        [UnityEngine.SerializeField()]
        private SubMenuAnimation _SubMenuAnimation;
        
        /// <summary>
        /// This property is used to quicly access a component that is located on the view
        /// which is required by the view. This will throw an exception if the component is not
        /// found.
        /// </summary>
        public virtual SubMenuAnimation SubMenuAnimation
        {
            get
            {
                // The field is serialized, so a reference assigned in the inspector wins.
                // Otherwise EnsureComponent fetches or adds the component on first access, and the
                // result is cached in the field so later reads skip the lookup.
                return _SubMenuAnimation ?? (_SubMenuAnimation = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<SubMenuAnimation>(gameObject));
            }
        }
        
        /// <summary>
        /// This method populates the viewmodels properties with the values entered
        /// in the editor (designer)
        /// </summary>
        /// <param name="model">The vie wmodel</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // Base initialization runs first so the designer values below are written last and are
            // the ones the view model starts with.
            base.InitializeViewModel(model);
            SubMenuViewModel concreteModel = ((SubMenuViewModel)(model));
            concreteModel.SkipAnimation = this._SkipAnimation;
            concreteModel.PopUp = this._PopUp;
            // Only these three editor values are pushed into the view model. The state is driven
            // by the view model's state machine and is never seeded from the inspector.
            concreteModel.CanCloseStack = this._CanCloseStack;
        }
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _SkipAnimation;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _PopUp;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _CanCloseStack;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old lower-case field name, so renaming
        /// this field again needs another attribute or existing scenes lose the setting.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_StateonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("State")]
        protected bool _StateOnlyWhenChanged;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // Bindings below read SubMenu, which is only resolved after base.Bind. Calling them
            // earlier would dereference a null view model.
            base.Bind();
            if (_BindTransitions)
            {
                ViewBindings.BindCollection(this, SubMenu.@Transitions, TransitionsOnAdd, TransitionsOnRemove);
            }
            if (_BindState)
            {
                // When _StateOnlyWhenChanged is true, the callback fires only on actual state
                // changes. When it is false, the current state is also delivered immediately on
                // bind.
                ViewBindings.BindStateProperty<Invert.StateMachine.State>(this, SubMenu.@StateProperty, StateChanged, _StateOnlyWhenChanged);
            }
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("Transitions")]
        public bool _BindTransitions = true;
        
        /// <summary>
        /// Called when a transitions is added
        /// </summary>
        /// <param name="obj"></param>
        public virtual void TransitionsOnAdd(MenuTransitionViewModel arg1)
        {
        }
        
        /// <summary>
        /// Called when a transitions is removed
        /// </summary>
        /// <param name="obj"></param>
        public virtual void TransitionsOnRemove(MenuTransitionViewModel arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("State")]
        public bool _BindState = true;
        
        /// <summary>
        /// Executes when the SubMenu's State is changed
        /// </summary>
        /// <param name="obj"></param>
        public virtual void StateChanged(Invert.StateMachine.State arg1)
        {
            // These are independent "is" checks, not else-if. A state type that derives from more
            // than one of these classes triggers every matching hook, in this order.
            if ((arg1 is MenuAnimateClose))
            {
                this.OnMenuAnimateClose();
            }
            if ((arg1 is MenuIdle))
            {
                this.OnMenuIdle();
            }
            if ((arg1 is MenuPrimed))
            {
                this.OnMenuPrimed();
            }
            if ((arg1 is MenuAnimateOpen))
            {
                this.OnMenuAnimateOpen();
            }
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuAnimateClose
        /// </summary>
        public virtual void OnMenuAnimateClose()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuIdle
        /// </summary>
        public virtual void OnMenuIdle()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuPrimed
        /// </summary>
        public virtual void OnMenuPrimed()
        {
        }
        
        /// <summary>
        /// Occurs when the state changes to MenuAnimateOpen
        /// </summary>
        public virtual void OnMenuAnimateOpen()
        {
        }
        
        /// <summary>
        /// Executes the OpenSubMenu command with no argument
        /// </summary>
        public virtual void ExecuteOpenSubMenu()
        {
            // Sender is always the view's own view model, so handlers can tell which sub-menu
            // raised the command.
            SubMenu.OpenSubMenu.OnNext(new OpenSubMenuCommand()
            {
                Sender = SubMenu
            });
        }
        
        /// <summary>
        /// Executes the CloseSubMenu command with no argument
        /// </summary>
        public virtual void ExecuteCloseSubMenu()
        {
            SubMenu.CloseSubMenu.OnNext(new CloseSubMenuCommand()
            {
                Sender = SubMenu
            });
        }
        
        /// <summary>
        /// Executes the FinishAnimation command with no argument
        /// </summary>
        public virtual void ExecuteFinishAnimation()
        {
            SubMenu.FinishAnimation.OnNext(new FinishAnimationCommand()
            {
                Sender = SubMenu
            });
        }
        
        /// <summary>
        /// Executes the OpenSubMenu command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteOpenSubMenu(OpenSubMenuCommand command)
        {
            // Any Sender already set on the passed command is overwritten, and the caller's
            // command object is mutated before it is published.
            command.Sender = this.SubMenu;
            SubMenu.OpenSubMenu.OnNext(command);
        }
        
        /// <summary>
        /// Executes the CloseSubMenu command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteCloseSubMenu(CloseSubMenuCommand command)
        {
            command.Sender = this.SubMenu;
            SubMenu.CloseSubMenu.OnNext(command);
        }
        
        /// <summary>
        /// Executes the FinishAnimation command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteFinishAnimation(FinishAnimationCommand command)
        {
            command.Sender = this.SubMenu;
            SubMenu.FinishAnimation.OnNext(command);
        }
        
        /// <summary>
        /// Executes the AddToMenuManager command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteAddToMenuManager(AddToMenuManagerCommand command)
        {
            // AddToMenuManager has only this overload. Callers must build the command themselves.
            command.Sender = this.SubMenu;
            SubMenu.AddToMenuManager.OnNext(command);
        }
    }
}
#pragma warning restore 0108
