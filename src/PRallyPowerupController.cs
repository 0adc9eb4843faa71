/*
 * Powerup controller that hands a despawned powerup back to the injected factory after the base
 * despawn runs.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
namespace Draterex
{

    public class PRallyPowerupController : PRallyPowerupControllerBase
    {

        [Inject]
        public CollectableItemFactory CollectableItemFactory;

        public override void InitializePRallyPowerup(PRallyPowerupViewModel viewModel)
		{
			base.InitializePRallyPowerup(viewModel);
		}

        public override void DespawnItem(CollectableItemViewModel viewModel)
        {
            base.DespawnItem(viewModel);
            // The cast yields null if the item is not a PRallyPowerupViewModel.
            CollectableItemFactory.ReturnPowerup(viewModel as PRallyPowerupViewModel);
        }
    }
}
