using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{
    /// <summary>
    /// Extension point for custom score logic. The constructor must keep passing the aggregator
    /// through.
    /// </summary>
    public class ScoreViewModel : ScoreViewModelBase
    {
       public ScoreViewModel(IEventAggregator aggregator) : base(aggregator) { }
    }
}
