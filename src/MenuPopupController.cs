/*
 * Initializes popup menu view models and flags each one as a pop-up after the base setup has run.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuPopupController : MenuPopupControllerBase {
        
        public override void InitializeMenuPopup(MenuPopupViewModel viewModel) {
            base.InitializeMenuPopup(viewModel);
            viewModel.PopUp = true;
        }
    }
}
