/*
 * Game HUD view model that only passes the event aggregator to its base.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{
	
	public class GameHUDViewModel : GameHUDViewModelBase
	{
		
		public GameHUDViewModel(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
	}
}
