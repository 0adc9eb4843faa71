/*
 * Creates, wires and tracks PopUpEffect view models. Initialize binds the TransitionIn and
 * TransitionOut commands to handlers and then adds the view model to the injected "PopUpEffect"
 * manager; DisposingViewModel removes it. Each handler casts the sender and calls an empty virtual
 * method, so the effect commands have no result unless a derived class overrides TransitionIn or
 * TransitionOut. The injected MenuManager view model is not used in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class PopUpEffectControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<PopUpEffectViewModel> PopUpEffectViewModels
        {
            // Lazy filter over the manager, evaluated again each time it is enumerated.
            get { return PopUpEffectViewModelManager.OfType<PopUpEffectViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _PopUpEffectViewModelManager;
        
        [uFrame.IOC.Inject("PopUpEffect")]
        public uFrame.MVVM.IViewModelManager PopUpEffectViewModelManager
        {
            get { return _PopUpEffectViewModelManager; }
            set { _PopUpEffectViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under "MenuManager"; unused here but exposed to derived classes.
        /// </summary>
        [uFrame.IOC.Inject("MenuManager")]
        public MenuManagerViewModel MenuManager
        {
            get { return _MenuManager; }
            set { _MenuManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual PopUpEffectViewModel CreatePopUpEffect()
        {
            // Each call gets a new GUID string as identifier; the cast throws InvalidCastException
            // on a different returned type.
            return (PopUpEffectViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new PopUpEffectViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // base.Initialize runs first, so the cast can fail only after the base setup has
            // completed.
            InitializePopUpEffect((PopUpEffectViewModel)viewModel);
        }

        public virtual void InitializePopUpEffect(PopUpEffectViewModel viewModel)
        {
            // Actions are assigned before registration, so an effect added here is listed only
            // once both commands are bound.
            viewModel.TransitionIn.Action = TransitionInHandler;
            viewModel.TransitionOut.Action = TransitionOutHandler;
            PopUpEffectViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PopUpEffectViewModelManager.Remove(viewModel);
        }



        public virtual void TransitionIn(PopUpEffectViewModel viewModel)
        {

        }

        public virtual void TransitionOut(PopUpEffectViewModel viewModel)
        {

        }

        public virtual void TransitionInHandler(TransitionInCommand command)
        {
            
// The as-cast gives null for a sender of another type, and TransitionIn then receives null.
TransitionIn(command.Sender as PopUpEffectViewModel);
            
        }

        public virtual void TransitionOutHandler(TransitionOutCommand command)
        {
            
// Same forwarding as TransitionInHandler: no argument, only the cast sender.
TransitionOut(command.Sender as PopUpEffectViewModel);
            
        }

    }


}
