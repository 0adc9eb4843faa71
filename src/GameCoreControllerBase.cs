/*
 * Controller base for game cores. It creates GameCoreViewModels and wires each of their seven
 * command signals to a handler here. It tracks each core in the injected GameCore view-model
 * manager from initialization until disposal. Each handler casts the command's Sender to
 * GameCoreViewModel and passes it to a virtual method that does nothing here, for subclasses to
 * override.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Draterex
{
	
	public class GameCoreControllerBase : uFrame.MVVM.Controller
	{
		
		#region uFrame Injections
		
		private uFrame.MVVM.IViewModelManager _GameCoreViewModelManager;
		
		#endregion
		
		[uFrame.IOC.Inject("GameCore")]
		public uFrame.MVVM.IViewModelManager GameCoreViewModelManager {
			get {
				return _GameCoreViewModelManager;
			}
			set {
				_GameCoreViewModelManager = value;
			}
		}
		
		/// <summary>
		/// OfType skips manager entries of other types. The query is evaluated afresh each time it
		/// is enumerated.
		/// </summary>
		public IEnumerable<GameCoreViewModel> GameCoreViewModels {
			get {
				return GameCoreViewModelManager.OfType<GameCoreViewModel>();
			}
		}
		public override void Setup ()
		{
			base.Setup ();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			// The direct cast throws InvalidCastException if a view model of another type is
			// passed in.
			InitializeGameCore((GameCoreViewModel)viewModel);
		}
		
		public virtual GameCoreViewModel CreateGameCore ()
		{
			// Each new core gets a fresh GUID string as its identifier.
			return (GameCoreViewModel)Create (System.Guid.NewGuid ().ToString ());
		}
		
		public override ViewModel CreateEmpty ()
		{
			return new GameCoreViewModel (this.EventAggregator);
		}
		
		public virtual void InitializeGameCore (GameCoreViewModel viewModel)
		{
			// GameCoreController picks out cores whose ExitGame and ReloadGame actions are still
			// these handlers. The actions are wired before Add, so a core is listed only once its
			// handlers are set.
			viewModel.StartGame.Action = this.StartGameHandler;
			viewModel.PauseGame.Action = this.PauseGameHandler;
			viewModel.UnpauseGame.Action = this.UnpauseGameHandler;
			viewModel.FinishGame.Action = this.FinishGameHandler;
			viewModel.ReloadGame.Action = this.ReloadGameHandler;
			viewModel.SetupGame.Action = this.SetupGameHandler;
			viewModel.ExitGame.Action = this.ExitGameHandler;
			GameCoreViewModelManager.Add (viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			// Removing on disposal keeps GameCoreViewModels limited to cores that are still alive.
			GameCoreViewModelManager.Remove (viewModel);
		}
		
		public virtual void StartGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void PauseGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void UnpauseGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void FinishGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void ReloadGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void SetupGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void ExitGame (GameCoreViewModel viewModel)
		{
		}
		
		public virtual void StartGameHandler (StartGameCommand command)
		{
			// With "as", a Sender that is not a GameCoreViewModel arrives as null instead of
			// throwing; the same holds for every handler below.
			this.StartGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void PauseGameHandler (PauseGameCommand command)
		{
			this.PauseGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void UnpauseGameHandler (UnpauseGameCommand command)
		{
			this.UnpauseGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void FinishGameHandler (FinishGameCommand command)
		{
			this.FinishGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void ReloadGameHandler (ReloadGameCommand command)
		{
			this.ReloadGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void SetupGameHandler (SetupGameCommand command)
		{
			this.SetupGame ((command.Sender as GameCoreViewModel));
		}
		
		public virtual void ExitGameHandler (ExitGameCommand command)
		{
			this.ExitGame ((command.Sender as GameCoreViewModel));
		}
	}
}
