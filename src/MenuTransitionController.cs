/*
 * Turns transition view model commands into events on the event aggregator. ActivateTransition
 * publishes a MenuTransition carrying the command's type and the view model's TransitionTarget.
 * ActivateSceneTransition publishes a SceneTransition that names TransitionTarget as the scene and
 * leaves Settings unset. MenuManagerController subscribes to both events.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class MenuTransitionController : MenuTransitionControllerBase {
        
        public override void InitializeMenuTransition(MenuTransitionViewModel menuTransition) {
            base.InitializeMenuTransition(menuTransition);
        }
        
        public override void ActivateTransition(MenuTransitionViewModel viewModel, ActivateTransitionCommand arg) {
            base.ActivateTransition(viewModel, arg);
            this.Publish(new MenuTransition() {
                        TransitionType = arg.TransitionType, TargetMenu = viewModel.TransitionTarget});
        }
        
        public override void ActivateSceneTransition(MenuTransitionViewModel viewModel) {
            base.ActivateSceneTransition(viewModel);
            this.Publish(new SceneTransition() {
                        SceneName = viewModel.TransitionTarget});
        }
    }
}
