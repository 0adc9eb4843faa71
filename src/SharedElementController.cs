/*
 * Opens and closes an element that several menus share, following the menu manager's focus. Each
 * element copies every focus change into its Focus. For a non-popup focus, it opens when the
 * focused menu is in SharingMenus and the element is MenuPrimed, and closes when the menu is not
 * shared and the element is MenuIdle. CheckSharedFocus opens the element for the current focus and
 * closes it when that menu enters MenuAnimateClose.
 */
using System;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;
using Invert.StateMachine;

namespace Draterex {
    public class SharedElementController : SharedElementControllerBase {
        
        public override void InitializeSharedElement(SharedElementViewModel viewModel) {
            base.InitializeSharedElement(viewModel);
            MenuManager.MenuFocusProperty.Subscribe((focus) => {
                        viewModel.Focus = focus;
                        // Null focus and popups update Focus only, so the element keeps its state
                        // under a popup. Example: with SharingMenus [Main, Settings], moving focus
                        // from Main to Settings leaves an open element alone, while moving to
                        // Audio closes it once it is idle.
                        if (((focus != null) 
                                    && (focus.PopUp == false))) {
                            if (((viewModel.SharingMenus.Contains(focus) == true) 
                                        && (viewModel.State is MenuPrimed == true))) {
                                viewModel.OpenSubMenu.OnNext(new OpenSubMenuCommand());
                            }
                            else {
                                if (((viewModel.SharingMenus.Contains(focus) == false) 
                                            || (focus == null))) {
                                    if ((viewModel.State is MenuIdle == true)) {
                                        viewModel.CloseSubMenu.OnNext(new CloseSubMenuCommand());
                                    }
                                }
                            }
                        }
                    });
        }
        
        public override void CheckSharedFocus(SharedElementViewModel viewModel) {
            base.CheckSharedFocus(viewModel);
            if ((viewModel.SharingMenus.Contains(MenuManager.MenuFocus) == true)) {
                viewModel.ExecuteOpenSubMenu();
                MenuManager.MenuFocus.StateProperty.Where((state) => (state is MenuAnimateClose)).Take(1).Subscribe((_) => {
                            viewModel.ExecuteCloseSubMenu();
                        });
            }
        }
    }
}
