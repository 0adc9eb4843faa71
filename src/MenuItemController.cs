/*
 * Overrides MenuItem view model initialization and adds no behavior beyond the base controller's
 * call.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuItemController : MenuItemControllerBase {
        
        public override void InitializeMenuItem(MenuItemViewModel menuItem) {
            base.InitializeMenuItem(menuItem);
        }
    }
}
