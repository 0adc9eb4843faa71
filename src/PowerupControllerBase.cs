/*
 * Controller for powerup view models: it creates them with fresh GUID identifiers, wires their
 * spawn, despawn and pick-up signals to handler methods, and keeps each one in the injected
 * Powerup manager from initialization until disposal. Each handler casts the command's sender to
 * CollectableItemViewModel and forwards it to an empty virtual method for subclasses to override.
 */
namespace Draterex
{
	using UnityEngine;
	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
	using uFrame.IOC;
	using uFrame.Kernel;
	using uFrame.MVVM;
    
    /// <summary>
    /// Each powerup view model gets its spawn, despawn and pick-up commands bound and is tracked
    /// in the Powerup manager.
    /// </summary>
    public class PowerupControllerBase : Controller {
        
        private IViewModelManager _PowerupViewModelManager;
        
        [Inject("Powerup")]
        public IViewModelManager PowerupViewModelManager {
            get {
                return _PowerupViewModelManager;
            }
            set {
                _PowerupViewModelManager = value;
            }
        }

        /// <summary>
        /// Filters the manager's view models down to powerups, evaluated anew on each enumeration.
        /// </summary>
        public IEnumerable<PowerupViewModel> PowerupViewModels { get { return PowerupViewModelManager.OfType<PowerupViewModel>(); } }

        public override void Setup() {
            base.Setup();
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
            // The cast throws if this controller is given a view model that is not a
            // PowerupViewModel.
            InitializePowerup((PowerupViewModel)viewModel);
		}

        public virtual PowerupViewModel CreatePowerup() {
            // A new GUID string gives each created powerup a distinct identifier.
            return (PowerupViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new PowerupViewModel(EventAggregator);
        }

        public virtual void InitializePowerup(PowerupViewModel viewModel) 
        {
            viewModel.SpawnItem.Action = SpawnItemHandler;
            viewModel.DespawnItem.Action = DespawnItemHandler;
            viewModel.PickUpItem.Action = PickUpItemHandler;
            // This registration pairs with the removal in DisposingViewModel.
            PowerupViewModelManager.Add(viewModel);
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
            this.PowerupViewModelManager.Remove(viewModel);
		}

		public virtual void SpawnItem(CollectableItemViewModel viewModel) {}

		public virtual void DespawnItem(CollectableItemViewModel viewModel) {}

		public virtual void PickUpItem(CollectableItemViewModel viewModel) {}

		public virtual void SpawnItemHandler(SpawnItemCommand command)
		{
			// The as cast yields null for a sender that is not a CollectableItemViewModel, and
			// that null is passed on.
			SpawnItem(command.Sender as CollectableItemViewModel);
		}

		public virtual void DespawnItemHandler(DespawnItemCommand command)
		{
			DespawnItem(command.Sender as CollectableItemViewModel);
		}

		public virtual void PickUpItemHandler(PickUpItemCommand command)
		{
			PickUpItem(command.Sender as CollectableItemViewModel);
		}
	}
}
