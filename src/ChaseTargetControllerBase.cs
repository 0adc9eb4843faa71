/*
 * Generated chase-target layer under WorldObjectController that creates ChaseTargetViewModel
 * instances. It binds the DisableTarget and SetAsTarget commands to handlers that pass the sender,
 * plus SetAsTarget's bool argument, to empty virtual hooks. Each initialized view model stays in
 * the ChaseTarget manager until disposal.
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
    
    public class ChaseTargetControllerBase : WorldObjectController {
        
        private IViewModelManager _ChaseTargetViewModelManager;
        
        /// <summary>
        /// Injected by the name "ChaseTarget". Car and Girl view models land here too, because
        /// their controllers inherit this initialization.
        /// </summary>
        [Inject("ChaseTarget")]
        public IViewModelManager ChaseTargetViewModelManager {
            get {
                return _ChaseTargetViewModelManager;
            }
            set {
                _ChaseTargetViewModelManager = value;
            }
        }

        public IEnumerable<ChaseTargetViewModel> ChaseTargetViewModels { get { return ChaseTargetViewModelManager.OfType<ChaseTargetViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // Runs after the world-object base initialization. The cast throws for any view model
            // that is not a ChaseTargetViewModel.
            InitializeChaseTarget((ChaseTargetViewModel)viewModel);
			
            
            
		}

        public virtual ChaseTargetViewModel CreateChaseTarget() {
            return (ChaseTargetViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new ChaseTargetViewModel(EventAggregator);
        }

        public virtual void InitializeChaseTarget(ChaseTargetViewModel viewModel) 
        {
            viewModel.DisableTarget.Action = DisableTargetHandler;

            viewModel.SetAsTarget.Action = SetAsTargetHandler;

            ChaseTargetViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            // Removal follows the base disposal, and derived controllers remove from their own
            // manager only after this returns.
            this.ChaseTargetViewModelManager.Remove(viewModel);

			
            
		}

		public virtual void DisableTarget(ChaseTargetViewModel viewModel) {}

			
		public virtual void DisableTargetHandler(DisableTargetCommand command)
		{
			DisableTarget(command.Sender as ChaseTargetViewModel);
		}
			
		public virtual void SetAsTargetHandler(SetAsTargetCommand command)
		{
			// The command's bool Argument passes through unchanged as arg. A sender of another
			// type arrives as null.
			SetAsTarget(command.Sender as ChaseTargetViewModel, command.Argument);
		}

		

		public virtual void SetAsTarget (ChaseTargetViewModel viewModel, bool arg) { }
    }
}
