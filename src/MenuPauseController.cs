/*
 * Overrides MenuPause view model initialization and adds no behavior beyond the base controller's
 * call.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuPauseController : MenuPauseControllerBase {
        
        public override void InitializeMenuPause(MenuPauseViewModel menuPause) {
            base.InitializeMenuPause(menuPause);
        }
    }
}
