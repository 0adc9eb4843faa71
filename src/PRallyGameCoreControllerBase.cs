/*
 * Generated game-core layer on GameCoreController that creates PRallyGameCoreViewModel instances,
 * binds four commands, and keeps each initialized core in the PRallyGameCore manager until
 * disposal. SetTarget forwards its ChaseTargetViewModel argument and ChangeCarrier forwards the
 * whole command. ChangeWaypoint and PreSetup pass only the sender, and every hook is empty here.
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
    
    public class PRallyGameCoreControllerBase : GameCoreController {
        
        private IViewModelManager _PRallyGameCoreViewModelManager;
        
        /// <summary>
        /// Injected by the name "PRallyGameCore", the same name under which the Competitor and
        /// Driver controllers receive the core view model itself.
        /// </summary>
        [Inject("PRallyGameCore")]
        public IViewModelManager PRallyGameCoreViewModelManager {
            get {
                return _PRallyGameCoreViewModelManager;
            }
            set {
                _PRallyGameCoreViewModelManager = value;
            }
        }

        public IEnumerable<PRallyGameCoreViewModel> PRallyGameCoreViewModels { get { return PRallyGameCoreViewModelManager.OfType<PRallyGameCoreViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // Base initialization completes first. The cast throws for any other view model type.
            InitializePRallyGameCore((PRallyGameCoreViewModel)viewModel);
			
            
            
		}

        public virtual PRallyGameCoreViewModel CreatePRallyGameCore() {
            // Each call uses a new GUID string as the identifier and casts the result to
            // PRallyGameCoreViewModel.
            return (PRallyGameCoreViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new PRallyGameCoreViewModel(EventAggregator);
        }

        public virtual void InitializePRallyGameCore(PRallyGameCoreViewModel viewModel) 
        {
            viewModel.SetTarget.Action = SetTargetHandler;

            viewModel.ChangeWaypoint.Action = ChangeWaypointHandler;

            viewModel.ChangeCarrier.Action = ChangeCarrierHandler;

            viewModel.PreSetup.Action = PreSetupHandler;

            PRallyGameCoreViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            // Runs after GameCoreController's disposal, so the core stays listed while that
            // completes.
            this.PRallyGameCoreViewModelManager.Remove(viewModel);

			
            
		}

		public virtual void ChangeWaypoint(PRallyGameCoreViewModel viewModel) {}

		public virtual void PreSetup(PRallyGameCoreViewModel viewModel) {}

			
		public virtual void SetTargetHandler(SetTargetCommand command)
		{
			// The ChaseTargetViewModel argument goes through as arg. A sender of another type
			// becomes null.
			SetTarget(command.Sender as PRallyGameCoreViewModel, command.Argument);
		}
			
		public virtual void ChangeWaypointHandler(ChangeWaypointCommand command)
		{
			ChangeWaypoint(command.Sender as PRallyGameCoreViewModel);
		}
			
		public virtual void ChangeCarrierHandler(ChangeCarrierCommand command)
		{
			// Passes the full command, so the hook can read whatever ChangeCarrierCommand carries
			// beyond its Sender.
			ChangeCarrier(command.Sender as PRallyGameCoreViewModel, command);
		}
			
		public virtual void PreSetupHandler(PreSetupCommand command)
		{
			PreSetup(command.Sender as PRallyGameCoreViewModel);
		}

		

		public virtual void SetTarget (PRallyGameCoreViewModel viewModel, ChaseTargetViewModel arg) { }

		public virtual void ChangeCarrier (PRallyGameCoreViewModel viewModel, ChangeCarrierCommand arg) { }
    }
}
