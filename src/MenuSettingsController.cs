/*
 * Overrides MenuSettings view model initialization and adds no behavior beyond the base
 * controller's call.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuSettingsController : MenuSettingsControllerBase {
        
        public override void InitializeMenuSettings(MenuSettingsViewModel menuSettings) {
            base.InitializeMenuSettings(menuSettings);
        }
    }
}
