/*
 * Generated car layer: it creates CarViewModel instances and binds the view model's nine commands
 * to handlers. Each handler unwraps the command's sender and forwards to an empty virtual hook
 * that CarController can override. Initialize runs the chase-target chain first and then
 * InitializeCar, so a car ends up registered in both the ChaseTarget and Car managers. Disposal
 * removes it from the ChaseTarget manager before the Car manager.
 */
namespace Draterex
{
	using UnityEngine;
	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
	using uFrame.IOC;
    using uFrame.Attributes;
	using uFrame.Kernel;
	using uFrame.Actions;
	using uFrame.MVVM;
	using uFrame.MVVM.Services;
	
	
	
    /// <summary>
    /// Derives from ChaseTargetController, so every car is also a chase target. A car view model
    /// must therefore cast to ChaseTargetViewModel, or the inherited Initialize throws.
    /// </summary>
    public class CarControllerBase : ChaseTargetController {
        
        private IViewModelManager _CarViewModelManager;
        
        /// <summary>
        /// The container fills this by the name "Car". Every add, remove and listing of cars here
        /// goes through it, so it must be set before Initialize runs.
        /// </summary>
        [Inject("Car")]
        public IViewModelManager CarViewModelManager {
            get {
                return _CarViewModelManager;
            }
            set {
                _CarViewModelManager = value;
            }
        }

        /// <summary>
        /// Deferred LINQ filter over the manager, re-read on each enumeration, so it reflects cars
        /// added or removed since the last walk.
        /// </summary>
        public IEnumerable<CarViewModel> CarViewModels { get { return CarViewModelManager.OfType<CarViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // The base call comes first, so chase-target wiring and registration finish before the
            // car-specific ones. A view model that is not a CarViewModel throws
            // InvalidCastException here.
            InitializeCar((CarViewModel)viewModel);
			
            
            
		}

        public virtual CarViewModel CreateCar() {
            // Each call passes a new GUID string as the identifier, and the result is cast to
            // CarViewModel.
            return (CarViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new CarViewModel(EventAggregator);
        }

        public virtual void InitializeCar(CarViewModel viewModel) 
        {
            viewModel.Destroy.Action = DestroyHandler;

            viewModel.Despawn.Action = DespawnHandler;

            viewModel.Drive.Action = DriveHandler;

            viewModel.Stop.Action = StopHandler;

            viewModel.Reset.Action = ResetHandler;

            viewModel.HitByCollision.Action = HitByCollisionHandler;

            viewModel.ReloadValues.Action = ReloadValuesHandler;

            viewModel.CarCollision.Action = CarCollisionHandler;

            viewModel.SpeedBoost.Action = SpeedBoostHandler;

            // Registration follows the command binding, so a car listed in CarViewModels already
            // has its handlers set.
            CarViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            this.CarViewModelManager.Remove(viewModel);

			
            
		}

		public virtual void Destroy(CarViewModel viewModel) {}

		public virtual void Despawn(CarViewModel viewModel) {}

		public virtual void Drive(CarViewModel viewModel) {}

		public virtual void Stop(CarViewModel viewModel) {}

		public virtual void Reset(CarViewModel viewModel) {}

		public virtual void HitByCollision(CarViewModel viewModel) {}

		public virtual void ReloadValues(CarViewModel viewModel) {}

			
		public virtual void DestroyHandler(DestroyCommand command)
		{
			// The as-cast yields null when the sender is not a CarViewModel, and that null is
			// passed to Destroy unchecked.
			Destroy(command.Sender as CarViewModel);
		}
			
		public virtual void DespawnHandler(DespawnCommand command)
		{
			Despawn(command.Sender as CarViewModel);
		}
			
		public virtual void DriveHandler(DriveCommand command)
		{
			Drive(command.Sender as CarViewModel);
		}
			
		public virtual void StopHandler(StopCommand command)
		{
			Stop(command.Sender as CarViewModel);
		}
			
		public virtual void ResetHandler(ResetCommand command)
		{
			Reset(command.Sender as CarViewModel);
		}
			
		public virtual void HitByCollisionHandler(HitByCollisionCommand command)
		{
			HitByCollision(command.Sender as CarViewModel);
		}
			
		public virtual void ReloadValuesHandler(ReloadValuesCommand command)
		{
			ReloadValues(command.Sender as CarViewModel);
		}
			
		public virtual void CarCollisionHandler(CarCollisionCommand command)
		{
			// Passes the whole command rather than an Argument, so the hook can read any field of
			// CarCollisionCommand.
			CarCollision(command.Sender as CarViewModel, command);
		}
			
		public virtual void SpeedBoostHandler(SpeedBoostCommand command)
		{
			SpeedBoost(command.Sender as CarViewModel, command);
		}

		

		public virtual void CarCollision (CarViewModel viewModel, CarCollisionCommand arg) { }

		public virtual void SpeedBoost (CarViewModel viewModel, SpeedBoostCommand arg) { }
    }
}
