/*
 * Menu manager view model whose constructor only forwards the event aggregator.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{
	
	public class MenuManagerViewModel : MenuManagerViewModelBase
	{
		
		public MenuManagerViewModel(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
	}
}
