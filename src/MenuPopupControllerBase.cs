/*
 * Creates and tracks MenuPopup view models on top of SubMenuController. A new view model gets a
 * fresh GUID identifier, joins the injected "MenuPopup" manager once the base initialization is
 * done, and leaves it once the base disposal is done. No commands are bound in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuPopupControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<MenuPopupViewModel> MenuPopupViewModels
        {
            // Re-evaluated on every enumeration and throws if the "MenuPopup" manager was never
            // injected.
            get { return MenuPopupViewModelManager.OfType<MenuPopupViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuPopupViewModelManager;
        
        [uFrame.IOC.Inject("MenuPopup")]
        public uFrame.MVVM.IViewModelManager MenuPopupViewModelManager
        {
            get { return _MenuPopupViewModelManager; }
            set { _MenuPopupViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual MenuPopupViewModel CreateMenuPopup()
        {
            // Every call uses a new GUID string, so repeated calls produce distinct identifiers;
            // the cast throws on a different returned type.
            return (MenuPopupViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuPopupViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMenuPopup((MenuPopupViewModel)viewModel);
        }

        public virtual void InitializeMenuPopup(MenuPopupViewModel viewModel)
        {
            // Registration is the only step here; it dereferences the manager, so injection must
            // already have happened.
            MenuPopupViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs after base.DisposingViewModel, so the popup stays in MenuPopupViewModels until
            // the base disposal returns.
            MenuPopupViewModelManager.Remove(viewModel);
        }



    }


}
