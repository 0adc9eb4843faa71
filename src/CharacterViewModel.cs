/*
 * Character view model; passes the event aggregator to its base unchanged.
 */
namespace Draterex
{
    using uFrame.Kernel;

    public class CharacterViewModel : CharacterViewModelBase
    {
		public CharacterViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
