/*
 * Handles a girl being collected. It marks her collected, tells the injected game core that the
 * collecting competitor is the new carrier, and then disables her as a target.
 */
using uFrame.IOC;
using uFrame.MVVM;
namespace Draterex
{
    
	public class GirlController : GirlControllerBase
	{
        [Inject("PRallyGameCore")]
        public PRallyGameCoreViewModel PRallyGameCore;

		public override void InitializeGirl(GirlViewModel viewModel)
		{
			base.InitializeGirl(viewModel);
		}

        public override void DisableTarget(ChaseTargetViewModel viewModel)
        {
            base.DisableTarget(viewModel);
        }

        public override void CollectGirl(GirlViewModel viewModel, CompetitorViewModel arg)
        {
            base.CollectGirl(viewModel, arg);
            viewModel.Collected = true;
            // Only Grabber is set, so the command's Carrier is left at its default value.
            PRallyGameCore.ChangeCarrier.OnNext(new ChangeCarrierCommand() { Grabber = arg});
            viewModel.DisableTarget.OnNext(new DisableTargetCommand());
        }
    }
}
