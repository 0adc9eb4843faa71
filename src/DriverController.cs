/*
 * Driver controller whose initialization adds nothing beyond its base class.
 */
using uFrame.MVVM;
using uFrame.IOC;
namespace Draterex
{
    
	public class DriverController : DriverControllerBase
	{
        
		public override void InitializeDriver(DriverViewModel viewModel)
		{
			base.InitializeDriver(viewModel);
		}
	}
}
