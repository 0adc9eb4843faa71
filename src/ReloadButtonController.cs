/*
 * Handles the reload button's SendReload command, which the base wires to SendReloadHandler, by
 * publishing a GameReload event after the base call.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class ReloadButtonController : ReloadButtonControllerBase {
        
        public override void InitializeReloadButton(ReloadButtonViewModel viewModel) {
            base.InitializeReloadButton(viewModel);
        }
        
        public override void SendReload(ReloadButtonViewModel viewModel) {
            base.SendReload(viewModel);
            this.Publish(new GameReload());
        }
    }
}
