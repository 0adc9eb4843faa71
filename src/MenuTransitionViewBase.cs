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
    /// Base view for a menu transition. It seeds TransitionTarget from the inspector and forwards
    /// the transition commands to a MenuTransitionViewModel.
    /// </summary>
    public class MenuTransitionViewBase : ViewBase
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
                return typeof(MenuTransitionViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public MenuTransitionViewModel MenuTransition
        {
            get
            {
                // The cast throws if the resolved view model is not a MenuTransitionViewModel, and
                // the property returns null before the view is initialized.
                return ((MenuTransitionViewModel)(base.ViewModelObject));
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
            MenuTransitionViewModel concreteModel = ((MenuTransitionViewModel)(model));
            // The string is copied as stored in the inspector. An unset field reaches the view
            // model as null or empty and is not checked here.
            concreteModel.TransitionTarget = this._TransitionTarget;
        }
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public string _TransitionTarget;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // No properties or collections are bound, so changes to TransitionTarget after
            // initialization do not reach this view.
            base.Bind();
        }
        
        /// <summary>
        /// Executes the ActivateSceneTransition command with no argument
        /// </summary>
        public virtual void ExecuteActivateSceneTransition()
        {
            MenuTransition.ActivateSceneTransition.OnNext(new ActivateSceneTransitionCommand()
            {
                Sender = MenuTransition
            });
        }
        
        /// <summary>
        /// Executes the ActivateTransition command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteActivateTransition(ActivateTransitionCommand command)
        {
            // ActivateTransition has no parameterless overload. The caller supplies the command
            // and this view only stamps itself as Sender.
            command.Sender = this.MenuTransition;
            MenuTransition.ActivateTransition.OnNext(command);
        }
        
        /// <summary>
        /// Executes the ActivateSceneTransition command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteActivateSceneTransition(ActivateSceneTransitionCommand command)
        {
            // Overwrites any Sender already on the command with this view's model before
            // publishing.
            command.Sender = this.MenuTransition;
            MenuTransition.ActivateSceneTransition.OnNext(command);
        }
    }
}
#pragma warning restore 0108
