/*
 * Concrete rally level view model with no members beyond PRallyLevelViewModelBase.
 */
namespace Draterex
{
    public class PRallyLevelViewModel : PRallyLevelViewModelBase
    {
        public PRallyLevelViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
