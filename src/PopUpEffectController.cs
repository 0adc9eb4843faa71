/*
 * Drives pop-up effect view models from the menu manager's focus. At initialization each effect
 * subscribes to MenuFocusProperty and transitions in when the focused menu's identifier is in its
 * Menus list, otherwise out. Each subscription handle is kept per view model so that disposal can
 * release and drop it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class PopUpEffectController : PopUpEffectControllerBase {
        
        /// <summary>
        /// Keyed by view model: an entry is written at initialization, and DisposingViewModel reads
        /// it through the indexer, which throws KeyNotFoundException for a view model that never
        /// went through InitializePopUpEffect.
        /// </summary>
        private Dictionary<PopUpEffectViewModel, IDisposable> _focusSubscriptions = new Dictionary<PopUpEffectViewModel, IDisposable>();
        
        public override void InitializePopUpEffect(PopUpEffectViewModel viewModel) {
            base.InitializePopUpEffect(viewModel);
            // A null focus is ignored, so the effect keeps its last state when all menus close.
            // The subscription ends when the view model is disposed.
            _focusSubscriptions[viewModel] = MenuManager.MenuFocusProperty.Subscribe((menu) => {
                        if ((menu != null)) {
                            if (((menu != null) 
                                        && (viewModel.Menus.Contains(menu.Identifier) == true))) {
                                // Example: with Menus holding "Settings", focus moving to Settings
                                // runs TransitionIn, and focus then moving to Main runs
                                // TransitionOut.
                                viewModel.ExecuteTransitionIn();
                            }
                            else {
                                viewModel.ExecuteTransitionOut();
                            }
                        }
                    });
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            _focusSubscriptions[(PopUpEffectViewModel)viewModel].Dispose();
            _focusSubscriptions.Remove((PopUpEffectViewModel)viewModel);
        }
        
        public override void TransitionIn(PopUpEffectViewModel viewModel) {
            base.TransitionIn(viewModel);
        }
        
        public override void TransitionOut(PopUpEffectViewModel viewModel) {
            base.TransitionOut(viewModel);
        }
    }
}
