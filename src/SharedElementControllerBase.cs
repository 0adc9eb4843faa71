/*
 * Creates, wires and tracks SharedElement view models on top of SubMenuController. After the base
 * initialization, InitializeSharedElement binds the CheckSharedFocus command to its handler and
 * adds the view model to the injected "SharedElement" manager; DisposingViewModel removes it after
 * the base disposal. The handler casts the command's sender and calls CheckSharedFocus, which is
 * empty here, so the command does nothing unless a derived class overrides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class SharedElementControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<SharedElementViewModel> SharedElementViewModels
        {
            // Lazy filter, re-run on each enumeration; it throws if the manager has not been
            // injected.
            get { return SharedElementViewModelManager.OfType<SharedElementViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _SharedElementViewModelManager;
        
        [uFrame.IOC.Inject("SharedElement")]
        public uFrame.MVVM.IViewModelManager SharedElementViewModelManager
        {
            get { return _SharedElementViewModelManager; }
            set { _SharedElementViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual SharedElementViewModel CreateSharedElement()
        {
            // A fresh GUID string per call gives each element its own identifier; the cast throws
            // on a different returned type.
            return (SharedElementViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SharedElementViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model of another type, only after base.Initialize has
            // run.
            InitializeSharedElement((SharedElementViewModel)viewModel);
        }

        public virtual void InitializeSharedElement(SharedElementViewModel viewModel)
        {
            // The action is bound before registration, so an element added here is listed only
            // once the command can reach this controller.
            viewModel.CheckSharedFocus.Action = CheckSharedFocusHandler;
            SharedElementViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SharedElementViewModelManager.Remove(viewModel);
        }



        public virtual void CheckSharedFocus(SharedElementViewModel viewModel)
        {

        }

        public virtual void CheckSharedFocusHandler(CheckSharedFocusCommand command)
        {
            
// A sender that is not a SharedElementViewModel reaches CheckSharedFocus as null.
CheckSharedFocus(command.Sender as SharedElementViewModel);
            
        }

    }


}
