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
    /// Derives from SubMenuView, not ViewBase, so it inherits all sub-menu bindings and commands
    /// while replacing the view model type with SharedElementViewModel. That view model is expected
    /// to derive from SubMenuViewModel, or the inherited SubMenu cast fails.
    /// </summary>
    public class SharedElementViewBase : SubMenuView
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
                return typeof(SharedElementViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public SharedElementViewModel SharedElement
        {
            get
            {
                // Same ViewModelObject as the inherited SubMenu property, cast to the more
                // specific type. It throws if the types disagree.
                return ((SharedElementViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// This method populates the viewmodels properties with the values entered
        /// in the editor (designer)
        /// </summary>
        /// <param name="model">The vie wmodel</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // Base initialization also runs the sub-menu seeding of SkipAnimation, PopUp and
            // CanCloseStack from the inherited inspector fields.
            base.InitializeViewModel(model);
            SharedElementViewModel concreteModel = ((SharedElementViewModel)(model));
            // Focus references another view in the scene. Its view model is fetched through
            // ViewService, and the "as" cast yields null when no view is assigned or when that
            // view's model is not a SubMenuViewModel. The Unity null check also treats a destroyed
            // view as missing.
            concreteModel.Focus = this._Focus == null ? null : ViewService.FetchViewModel(_Focus) as SubMenuViewModel;
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.ViewBase _Focus;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // Only the inherited sub-menu bindings are active. Focus is not bound, so later
            // changes to it are not observed here.
            base.Bind();
        }
        
        /// <summary>
        /// Executes the CheckSharedFocus command with no argument
        /// </summary>
        public virtual void ExecuteCheckSharedFocus()
        {
            // Sender is this element's model, which is the same object the inherited sub-menu
            // commands send.
            SharedElement.CheckSharedFocus.OnNext(new CheckSharedFocusCommand()
            {
                Sender = SharedElement
            });
        }
        
        /// <summary>
        /// Executes the CheckSharedFocus command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteCheckSharedFocus(CheckSharedFocusCommand command)
        {
            command.Sender = this.SharedElement;
            SharedElement.CheckSharedFocus.OnNext(command);
        }
    }
}
#pragma warning restore 0108
