using System;
using System.Linq;
using UniRx;

namespace Draterex
{
	
	public class GameCoreController : GameCoreControllerBase
	{
		
		/// <summary>
		/// A scene change publishes ExitGameCommand: each game core this controller handles exits.
		/// </summary>
		public override void Setup ()
		{
			base.Setup ();
			this.OnEvent<ExitGameCommand> ().Subscribe (_ => {
				foreach (var core in GameCoreViewModels.Where (c => c.ExitGame.Action == (Action<ExitGameCommand>)ExitGameHandler).ToList ())
					core.ExecuteExitGame ();
			});
		}
		
		public override void PauseGame (GameCoreViewModel viewModel)
		{
			base.PauseGame (viewModel);
			viewModel.Paused = true;
		}
		
		public override void UnpauseGame (GameCoreViewModel viewModel)
		{
			base.UnpauseGame (viewModel);
			viewModel.Paused = false;
		}
	}
}
