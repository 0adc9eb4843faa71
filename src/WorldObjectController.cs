/*
 * Both overrides only call the base, whose initialization binds the Deactivate handler and
 * registers the view model with its manager.
 */
namespace Draterex
{
	
	public class WorldObjectController : WorldObjectControllerBase
	{
		
		public override void InitializeWorldObject (WorldObjectViewModel viewModel)
		{
			base.InitializeWorldObject (viewModel);
		}
		
		public override void Deactivate (WorldObjectViewModel viewModel)
		{
			base.Deactivate (viewModel);
		}
	}
}
