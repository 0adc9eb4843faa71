using uFrame.MVVM;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Draterex
{
	
	public class WorldObjectControllerBase : uFrame.MVVM.Controller
	{
		
		#region uFrame Injections
		
		private uFrame.MVVM.IViewModelManager _WorldObjectViewModelManager;
		
		#endregion
		
		[uFrame.IOC.Inject("WorldObject")]
		public uFrame.MVVM.IViewModelManager WorldObjectViewModelManager {
			get {
				return _WorldObjectViewModelManager;
			}
			set {
				_WorldObjectViewModelManager = value;
			}
		}
		
		public IEnumerable<WorldObjectViewModel> WorldObjectViewModels {
			get {
				return WorldObjectViewModelManager.OfType<WorldObjectViewModel>();
			}
		}
		public override void Setup ()
		{
			base.Setup ();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			// The cast throws if a view model of another type reaches this controller, so
			// Initialize expects WorldObjectViewModel only.
			InitializeWorldObject((WorldObjectViewModel)viewModel);
		}
		
		public virtual WorldObjectViewModel CreateWorldObject ()
		{
			// A fresh GUID string gives each created view model an identifier distinct from every
			// other.
			return (WorldObjectViewModel)Create (System.Guid.NewGuid ().ToString ());
		}
		
		/// <summary>
		/// This method is called when a view model needs created.  Override this method if you are using a custom view model with this controller type.
		/// </summary>
		/// <returns>A new instance of WorldObjectViewModel that was injected.</returns>
		public override ViewModel CreateEmpty ()
		{
			return new WorldObjectViewModel (this.EventAggregator);
		}
		
		/// <summary>
		/// This method is called when a view model needs initialized for this controller type. 
		/// </summary>
		/// <param name="viewModel">WorldObjectViewModel</param>
		public virtual void InitializeWorldObject (WorldObjectViewModel viewModel)
		{
			// Wiring happens before registration, so anything seen in the manager already routes
			// Deactivate here.
			viewModel.Deactivate.Action = this.DeactivateHandler;
			WorldObjectViewModelManager.Add (viewModel);
		}
		
		/// <summary>
		/// This method is called when a view model is disposed by an external service.  
		/// </summary>
		/// <param name="viewModel">Destroyed WorldObjectViewModel.</param>
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			// Removal after base disposal keeps WorldObjectViewModels from listing disposed
			// objects.
			WorldObjectViewModelManager.Remove (viewModel);
		}
		
		/// <summary>
		/// Called when a new 'Deactivate' command is sent from any 'WorldObjectViewModel'
		/// instance.  
		/// </summary>
		/// <param name="viewModel">The overriden 'WorldObjectViewModel' instance.</param>
		public virtual void Deactivate (WorldObjectViewModel viewModel)
		{
		}
		
		public virtual void DeactivateHandler (DeactivateCommand command)
		{
			// The "as" cast yields null when the sender is not a WorldObjectViewModel, so
			// Deactivate overrides must accept null.
			this.Deactivate ((command.Sender as WorldObjectViewModel));
		}
	}
}
