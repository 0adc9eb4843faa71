/*
 * Concrete girl view model; adds nothing to GirlViewModelBase's members.
 */
namespace Draterex
{
    public class GirlViewModel : GirlViewModelBase
    {
        public GirlViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }

}
