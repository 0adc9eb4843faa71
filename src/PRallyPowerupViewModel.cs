/*
 * Concrete rally powerup view model; adds nothing beyond PRallyPowerupViewModelBase.
 */
namespace Draterex
{
    public class PRallyPowerupViewModel : PRallyPowerupViewModelBase
    {
        public PRallyPowerupViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
