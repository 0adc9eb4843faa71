using System;
using System.Linq;
using UniRx;

namespace Draterex
{
	
	public class GameCoreController : GameCoreControllerBase
	{
		
		/// <summary>
		/// A scene change publishes ExitGameCommand: each game core this controller handles exits;
		/// the reload button publishes GameReload: each reloads.
		/// </summary>
		public override void Setup ()
		{
			base.Setup ();
			this.OnEvent<ExitGameCommand> ().Subscribe (_ => {
				foreach (var core in GameCoreViewModels.Where (c => c.ExitGame.Action == (Action<ExitGameCommand>)ExitGameHandler).ToList ())
					core.ExecuteExitGame ();
			});
			this.OnEvent<GameReload> ().Subscribe (_ => {
				foreach (var core in GameCoreViewModels.Where (c => c.ReloadGame.Action == (Action<ReloadGameCommand>)ReloadGameHandler).ToList ())
					core.ExecuteReloadGame ();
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
