/*
 * Overrides loading screen setup and only calls the base, which adds the view model to its
 * LoadingScreen manager.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class LoadingScreenController : LoadingScreenControllerBase {
        
        public override void InitializeLoadingScreen(LoadingScreenViewModel viewModel) {
            base.InitializeLoadingScreen(viewModel);
        }
    }
}
