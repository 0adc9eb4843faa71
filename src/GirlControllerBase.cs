/*
 * Generated girl layer built on ChaseTargetController, so a girl is wired and registered as a
 * chase target first and as a girl second. It binds the single CollectGirl command. The handler
 * forwards the sender and its CompetitorViewModel argument to an empty CollectGirl hook.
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
    
    public class GirlControllerBase : ChaseTargetController {
        
        private IViewModelManager _GirlViewModelManager;
        
        /// <summary>
        /// Injected by the name "Girl". A girl also sits in the ChaseTarget manager through the
        /// inherited initialization.
        /// </summary>
        [Inject("Girl")]
        public IViewModelManager GirlViewModelManager {
            get {
                return _GirlViewModelManager;
            }
            set {
                _GirlViewModelManager = value;
            }
        }

        public IEnumerable<GirlViewModel> GirlViewModels { get { return GirlViewModelManager.OfType<GirlViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            InitializeGirl((GirlViewModel)viewModel);
			
            
            
		}

        public virtual GirlViewModel CreateGirl() {
            return (GirlViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new GirlViewModel(EventAggregator);
        }

        public virtual void InitializeGirl(GirlViewModel viewModel) 
        {
            viewModel.CollectGirl.Action = CollectGirlHandler;

            GirlViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            // Removed from the Girl manager only after the base has removed it from the
            // ChaseTarget manager.
            this.GirlViewModelManager.Remove(viewModel);

			
            
		}

			
		public virtual void CollectGirlHandler(CollectGirlCommand command)
		{
			// A sender that is not a GirlViewModel reaches the hook as null.
			CollectGirl(command.Sender as GirlViewModel, command.Argument);
		}

		

		public virtual void CollectGirl (GirlViewModel viewModel, CompetitorViewModel arg) { }
    }
}
