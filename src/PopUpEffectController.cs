using System;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class PopUpEffectController : PopUpEffectControllerBase {
        
        public override void InitializePopUpEffect(PopUpEffectViewModel viewModel) {
            base.InitializePopUpEffect(viewModel);
            // A null focus is ignored, so the effect keeps its last state when all menus close.
            MenuManager.MenuFocusProperty.Subscribe((menu) => {
                        if ((menu != null)) {
                            if (((menu != null) 
                                        && (viewModel.Menus.Contains(menu.Identifier) == true))) {
                                // Plays in when the focused menu's identifier is in this effect's
                                // list; otherwise plays out.
                                viewModel.ExecuteTransitionIn();
                            }
                            else {
                                viewModel.ExecuteTransitionOut();
                            }
                        }
                    });
        }
        
        public override void TransitionIn(PopUpEffectViewModel viewModel) {
            base.TransitionIn(viewModel);
        }
        
        public override void TransitionOut(PopUpEffectViewModel viewModel) {
            base.TransitionOut(viewModel);
        }
    }
}
