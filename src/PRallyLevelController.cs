/*
 * Level controller whose initialization only defers to the base class.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
namespace Draterex
{
    
	public class PRallyLevelController : PRallyLevelControllerBase
	{

		public override void InitializePRallyLevel(PRallyLevelViewModel viewModel)
		{
			base.InitializePRallyLevel(viewModel);
		}
	}
}
