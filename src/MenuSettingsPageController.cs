using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuSettingsPageController : MenuSettingsPageControllerBase {
        
        /// <summary>
        /// Called whenever a MenuSettingsPageViewModel is created including during object de-serialization.
        /// </summary>
        /// <param name="menuSettingsPage">The MenuSettingsPageViewModel instance that was created.</param>
        public override void InitializeMenuSettingsPage(MenuSettingsPageViewModel menuSettingsPage) {
            base.InitializeMenuSettingsPage(menuSettingsPage);
        }
    }
}
