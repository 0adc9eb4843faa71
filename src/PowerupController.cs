/*
 * Despawns a powerup as soon as it is picked up, after the base pick-up step runs.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{
    public class PowerupController : PowerupControllerBase
    {
        public override void InitializePowerup(PowerupViewModel viewModel)
        {
            base.InitializePowerup(viewModel);
        }

        /// <summary>
        /// A picked-up item leaves the world.
        /// </summary>
        public override void PickUpItem(CollectableItemViewModel viewModel)
        {
            base.PickUpItem(viewModel);
            // Runs after base so any base pick-up work sees the item before it despawns.
            viewModel.ExecuteDespawnItem();
        }
    }
}
