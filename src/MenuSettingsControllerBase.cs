/*
 * Creates and tracks MenuSettings view models on top of SubMenuController. CreateMenuSettings
 * makes one under a new GUID identifier, Initialize adds it to the injected "MenuSettings" manager
 * after the base initialization, and DisposingViewModel removes it after the base disposal. This
 * class binds no commands, so MenuSettingsViewModels is its only view of the instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuSettingsControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<MenuSettingsViewModel> MenuSettingsViewModels
        {
            // Lazy filter: it enumerates whatever the manager holds at the moment of iteration and
            // skips other types.
            get { return MenuSettingsViewModelManager.OfType<MenuSettingsViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuSettingsViewModelManager;
        
        [uFrame.IOC.Inject("MenuSettings")]
        public uFrame.MVVM.IViewModelManager MenuSettingsViewModelManager
        {
            get { return _MenuSettingsViewModelManager; }
            set { _MenuSettingsViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual MenuSettingsViewModel CreateMenuSettings()
        {
            // A new GUID string per call keeps identifiers distinct; the cast throws if Create
            // returns something else.
            return (MenuSettingsViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuSettingsViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast to MenuSettingsViewModel throws InvalidCastException for other types, after
            // base.Initialize has already run.
            InitializeMenuSettings((MenuSettingsViewModel)viewModel);
        }

        public virtual void InitializeMenuSettings(MenuSettingsViewModel viewModel)
        {
            MenuSettingsViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The manager is touched after the base disposal, so it must still be injected at that
            // point.
            MenuSettingsViewModelManager.Remove(viewModel);
        }



    }


}
