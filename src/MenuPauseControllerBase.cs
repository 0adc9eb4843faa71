/*
 * Creates and tracks MenuPause view models: CreateMenuPause makes one under a new GUID identifier,
 * Initialize adds it to the injected "MenuPause" manager after the SubMenuController
 * initialization, and DisposingViewModel removes it after the base disposal. It binds no commands
 * of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuPauseControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<MenuPauseViewModel> MenuPauseViewModels
        {
            // Filters the manager lazily, so the result changes as view models are added or
            // removed.
            get { return MenuPauseViewModelManager.OfType<MenuPauseViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuPauseViewModelManager;
        
        [uFrame.IOC.Inject("MenuPause")]
        public uFrame.MVVM.IViewModelManager MenuPauseViewModelManager
        {
            get { return _MenuPauseViewModelManager; }
            set { _MenuPauseViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual MenuPauseViewModel CreateMenuPause()
        {
            return (MenuPauseViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuPauseViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the view model is not a MenuPauseViewModel, which happens only
            // after base.Initialize has already run.
            InitializeMenuPause((MenuPauseViewModel)viewModel);
        }

        public virtual void InitializeMenuPause(MenuPauseViewModel viewModel)
        {
            MenuPauseViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the view model is still listed while the base
            // class handles it.
            MenuPauseViewModelManager.Remove(viewModel);
        }



    }


}
