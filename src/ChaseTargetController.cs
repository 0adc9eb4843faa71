/*
 * Chase-target controller in which disabling a target runs the base hook and then sets Active to
 * false. Initialization and SetAsTarget only forward to ChaseTargetControllerBase.
 */
namespace Draterex
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.Actions;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;

    public class ChaseTargetController : ChaseTargetControllerBase {
        public override void InitializeChaseTarget(ChaseTargetViewModel viewModel)
        {
            base.InitializeChaseTarget(viewModel);
            
        }

        public override void DisableTarget(ChaseTargetViewModel viewModel)
        {
            base.DisableTarget(viewModel);
            // Active is cleared after the base hook, so it ends false whatever that hook does.
            viewModel.Active = false;

        }

        public override void SetAsTarget(ChaseTargetViewModel viewModel, bool arg)
        {
            base.SetAsTarget(viewModel, arg);
            
        }

    }
}
