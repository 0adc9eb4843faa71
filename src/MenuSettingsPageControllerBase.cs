/*
 * Creates and tracks MenuSettingsPage view models as a plain Controller. A page gets a fresh GUID
 * identifier, is added to the injected "MenuSettingsPage" manager once base.Initialize returns,
 * and is removed once base.DisposingViewModel returns. No commands are bound, and the injected
 * MenuManager view model is not read here, only exposed to derived classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuSettingsPageControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<MenuSettingsPageViewModel> MenuSettingsPageViewModels
        {
            // Lazy; each enumeration sees the manager's current pages and throws if the manager
            // was not injected.
            get { return MenuSettingsPageViewModelManager.OfType<MenuSettingsPageViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuSettingsPageViewModelManager;
        
        [uFrame.IOC.Inject("MenuSettingsPage")]
        public uFrame.MVVM.IViewModelManager MenuSettingsPageViewModelManager
        {
            get { return _MenuSettingsPageViewModelManager; }
            set { _MenuSettingsPageViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under "MenuManager" like the other controllers' MenuManager properties; unused
        /// in this class.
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

        public virtual MenuSettingsPageViewModel CreateMenuSettingsPage()
        {
            // New GUID string per call as the identifier; the cast throws when Create's result is
            // not a MenuSettingsPageViewModel.
            return (MenuSettingsPageViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuSettingsPageViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model of another type, after the base setup has already
            // run.
            InitializeMenuSettingsPage((MenuSettingsPageViewModel)viewModel);
        }

        public virtual void InitializeMenuSettingsPage(MenuSettingsPageViewModel viewModel)
        {
            MenuSettingsPageViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal comes after the base disposal, so the page is listed until that call
            // returns.
            MenuSettingsPageViewModelManager.Remove(viewModel);
        }



    }


}
