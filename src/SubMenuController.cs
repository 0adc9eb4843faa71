/*
 * Registers each sub-menu view model in the menu manager's Menus list at initialization, which is
 * where MenuManagerController looks menus up by Identifier. The other overrides only call the
 * base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class SubMenuController : SubMenuControllerBase {
        
        public override void InitializeSubMenu(SubMenuViewModel subMenu) {
            base.InitializeSubMenu(subMenu);
            this.MenuManager.Menus.Add(subMenu);
        }
        
        public override void CloseSubMenu(SubMenuViewModel subMenu) {
            base.CloseSubMenu(subMenu);
        }
        
        public override void OpenSubMenu(SubMenuViewModel viewModel) {
            base.OpenSubMenu(viewModel);
        }
        
        public override void AddToMenuManager(SubMenuViewModel viewModel, AddToMenuManagerCommand arg) {
            base.AddToMenuManager(viewModel, arg);
        }
    }
}
