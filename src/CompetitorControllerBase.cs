/*
 * Generated competitor layer that derives straight from Controller rather than the chase-target
 * chain. It creates CompetitorViewModel instances, binds ten commands to handlers, and keeps each
 * initialized view model in the Competitor manager until disposal. Each handler unwraps the
 * command's Sender with an as-cast and calls a virtual hook. Five hooks take only the view model,
 * four also receive the command's Argument, and ForcePush receives the whole command. All hooks
 * are empty here, so behaviour comes only from overrides.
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
	
	
	
    public class CompetitorControllerBase : Controller {
        
        private IViewModelManager _CompetitorViewModelManager;
        
        /// <summary>
        /// Injected by the name "Competitor". Initialize adds to it and DisposingViewModel removes
        /// from it.
        /// </summary>
        [Inject("Competitor")]
        public IViewModelManager CompetitorViewModelManager {
            get {
                return _CompetitorViewModelManager;
            }
            set {
                _CompetitorViewModelManager = value;
            }
        }

        private PRallyGameCoreViewModel _PRallyGameCore;
        
        /// <summary>
        /// Game-core view model injected by the name "PRallyGameCore" and available to hook
        /// overrides.
        /// </summary>
        [Inject("PRallyGameCore")]
        public PRallyGameCoreViewModel PRallyGameCore {
            get {
                return _PRallyGameCore;
            }
            set {
                _PRallyGameCore = value;
            }
        }

        public IEnumerable<CompetitorViewModel> CompetitorViewModels { get { return CompetitorViewModelManager.OfType<CompetitorViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // The cast throws InvalidCastException for any view model that is not a
            // CompetitorViewModel.
            InitializeCompetitor((CompetitorViewModel)viewModel);
			
            
            
		}

        public virtual CompetitorViewModel CreateCompetitor() {
            // Each call passes a new GUID string as the identifier and casts the result to
            // CompetitorViewModel.
            return (CompetitorViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            // Returns a bare view model sharing the controller's EventAggregator. This method
            // itself neither binds its commands nor registers it.
            return new CompetitorViewModel(EventAggregator);
        }

        public virtual void InitializeCompetitor(CompetitorViewModel viewModel) 
        {
            viewModel.SetChaseTarget.Action = SetChaseTargetHandler;

            viewModel.SetWayPoint.Action = SetWayPointHandler;

            viewModel.DespawnCompetitor.Action = DespawnCompetitorHandler;

            viewModel.SetAsCarrier.Action = SetAsCarrierHandler;

            viewModel.ActivatePowerup.Action = ActivatePowerupHandler;

            viewModel.ForcePush.Action = ForcePushHandler;

            viewModel.StealTarget.Action = StealTargetHandler;

            viewModel.StealAttempt.Action = StealAttemptHandler;

            viewModel.WayPointReached.Action = WayPointReachedHandler;

            viewModel.Teleport.Action = TeleportHandler;

            // Added only after all ten commands are bound, so view models listed in
            // CompetitorViewModels have their handlers set.
            CompetitorViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            // Runs after the base disposal; from then on the view model drops out of
            // CompetitorViewModels.
            this.CompetitorViewModelManager.Remove(viewModel);

			
            
		}

		public virtual void DespawnCompetitor(CompetitorViewModel viewModel) {}

		public virtual void ActivatePowerup(CompetitorViewModel viewModel) {}

		public virtual void StealTarget(CompetitorViewModel viewModel) {}

		public virtual void WayPointReached(CompetitorViewModel viewModel) {}

		public virtual void Teleport(CompetitorViewModel viewModel) {}

			
		public virtual void SetChaseTargetHandler(SetChaseTargetCommand command)
		{
			// Argument arrives in the hook as its ChaseTargetViewModel parameter. A sender that is
			// not a CompetitorViewModel becomes null.
			SetChaseTarget(command.Sender as CompetitorViewModel, command.Argument);
		}
			
		public virtual void SetWayPointHandler(SetWayPointCommand command)
		{
			// The command's Vector3 Argument is passed on as arg.
			SetWayPoint(command.Sender as CompetitorViewModel, command.Argument);
		}
			
		public virtual void DespawnCompetitorHandler(DespawnCompetitorCommand command)
		{
			DespawnCompetitor(command.Sender as CompetitorViewModel);
		}
			
		public virtual void SetAsCarrierHandler(SetAsCarrierCommand command)
		{
			SetAsCarrier(command.Sender as CompetitorViewModel, command.Argument);
		}
			
		public virtual void ActivatePowerupHandler(ActivatePowerupCommand command)
		{
			ActivatePowerup(command.Sender as CompetitorViewModel);
		}
			
		public virtual void ForcePushHandler(ForcePushCommand command)
		{
			// The whole command is forwarded rather than an Argument, so the hook can read any
			// field of ForcePushCommand.
			ForcePush(command.Sender as CompetitorViewModel, command);
		}
			
		public virtual void StealTargetHandler(StealTargetCommand command)
		{
			StealTarget(command.Sender as CompetitorViewModel);
		}
			
		public virtual void StealAttemptHandler(StealAttemptCommand command)
		{
			// Argument is another CompetitorViewModel, passed as arg alongside the sender.
			StealAttempt(command.Sender as CompetitorViewModel, command.Argument);
		}
			
		public virtual void WayPointReachedHandler(WayPointReachedCommand command)
		{
			WayPointReached(command.Sender as CompetitorViewModel);
		}
			
		public virtual void TeleportHandler(TeleportCommand command)
		{
			Teleport(command.Sender as CompetitorViewModel);
		}

		

		public virtual void SetChaseTarget (CompetitorViewModel viewModel, ChaseTargetViewModel arg) { }

		public virtual void SetWayPoint (CompetitorViewModel viewModel, Vector3 arg) { }

		public virtual void SetAsCarrier (CompetitorViewModel viewModel, bool arg) { }

		public virtual void ForcePush (CompetitorViewModel viewModel, ForcePushCommand arg) { }

		public virtual void StealAttempt (CompetitorViewModel viewModel, CompetitorViewModel arg) { }
    }
}
