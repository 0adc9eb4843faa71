/*
 * Concrete competitor view model; all its state and commands come from CompetitorViewModelBase.
 */
namespace Draterex
{
    public class CompetitorViewModel : CompetitorViewModelBase
    {
        public CompetitorViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }

}
