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
    /// Base view for the pop-up blur effect, backed by PopUpEffectViewModel. It seeds the
    /// transition time and active flag, and reacts after the TransitionIn and TransitionOut
    /// commands run.
    /// </summary>
    public class BlurEffectBase : ViewBase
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
                return typeof(PopUpEffectViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public PopUpEffectViewModel PopUpEffect
        {
            get
            {
                // Direct cast: this throws if the view model is not a PopUpEffectViewModel, and
                // the property returns null before initialization.
                return ((PopUpEffectViewModel)(base.ViewModelObject));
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
            PopUpEffectViewModel concreteModel = ((PopUpEffectViewModel)(model));
            // TransitionTime is passed through as entered. A zero or negative value is not
            // rejected here.
            concreteModel.TransitionTime = this._TransitionTime;
            // Active is seeded once. It is not bound afterwards, so this view does not react to
            // later changes.
            concreteModel.Active = this._Active;
        }
        
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public float _TransitionTime;
        
        [uFrame.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _Active;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // Command bindings read PopUpEffect, so they must follow base.Bind.
            base.Bind();
            if (_BindTransitionIn)
            {
                // BindCommandExecuted calls the hook after the command has been handled, not
                // before, so overrides see its effects on the view model.
                ViewBindings.BindCommandExecuted<TransitionInCommand>(this, PopUpEffect.@TransitionIn, TransitionInExecuted);
            }
            if (_BindTransitionOut)
            {
                ViewBindings.BindCommandExecuted<TransitionOutCommand>(this, PopUpEffect.@TransitionOut, TransitionOutExecuted);
            }
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("TransitionIn")]
        public bool _BindTransitionIn = true;
        
        /// <summary>
        /// Executed after the TransitionIn command
        /// </summary>
        /// <param name="obj"></param>
        public virtual void TransitionInExecuted(TransitionInCommand command)
        {
        }
        
        [uFrame.Attributes.UFToggleGroup("TransitionOut")]
        [UnityEngine.HideInInspector()]
        public bool _BindTransitionOut = true;
        
        /// <summary>
        /// Executed after the TransitionOut command
        /// </summary>
        /// <param name="obj"></param>
        public virtual void TransitionOutExecuted(TransitionOutCommand command)
        {
        }
        
        /// <summary>
        /// Executes the TransitionIn command with no argument
        /// </summary>
        public virtual void ExecuteTransitionIn()
        {
            // Publishing here is what triggers TransitionInExecuted, if _BindTransitionIn is set.
            PopUpEffect.TransitionIn.OnNext(new TransitionInCommand()
            {
                Sender = PopUpEffect
            });
        }
        
        /// <summary>
        /// Executes the TransitionOut command with no argument
        /// </summary>
        public virtual void ExecuteTransitionOut()
        {
            PopUpEffect.TransitionOut.OnNext(new TransitionOutCommand()
            {
                Sender = PopUpEffect
            });
        }
        
        /// <summary>
        /// Executes the TransitionIn command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteTransitionIn(TransitionInCommand command)
        {
            // Any Sender on the supplied command is replaced with this view's model before
            // publishing.
            command.Sender = this.PopUpEffect;
            PopUpEffect.TransitionIn.OnNext(command);
        }
        
        /// <summary>
        /// Executes the TransitionOut command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteTransitionOut(TransitionOutCommand command)
        {
            command.Sender = this.PopUpEffect;
            PopUpEffect.TransitionOut.OnNext(command);
        }
    }
}
#pragma warning restore 0108
