/*
 * Generated powerup layer on PowerupController that creates PRallyPowerupViewModel instances and
 * binds no commands. Initialization only registers the powerup in the PRallyPowerup manager, and
 * disposal removes it after the base disposal.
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
	
	
	
    public class PRallyPowerupControllerBase : PowerupController {
        
        private IViewModelManager _PRallyPowerupViewModelManager;
        
        /// <summary>
        /// Injected by the name "PRallyPowerup". Initialize adds to it and DisposingViewModel
        /// removes from it.
        /// </summary>
        [Inject("PRallyPowerup")]
        public IViewModelManager PRallyPowerupViewModelManager {
            get {
                return _PRallyPowerupViewModelManager;
            }
            set {
                _PRallyPowerupViewModelManager = value;
            }
        }

        /// <summary>
        /// Deferred filter over the manager, so each enumeration reflects current registrations.
        /// </summary>
        public IEnumerable<PRallyPowerupViewModel> PRallyPowerupViewModels { get { return PRallyPowerupViewModelManager.OfType<PRallyPowerupViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // Runs after PowerupController's initialization. The cast throws for any other view
            // model type.
            InitializePRallyPowerup((PRallyPowerupViewModel)viewModel);
			
            
            
		}

        public virtual PRallyPowerupViewModel CreatePRallyPowerup() {
            return (PRallyPowerupViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new PRallyPowerupViewModel(EventAggregator);
        }

        public virtual void InitializePRallyPowerup(PRallyPowerupViewModel viewModel) 
        {
            // An override that skips this base call leaves the powerup out of
            // PRallyPowerupViewModels.
            PRallyPowerupViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            this.PRallyPowerupViewModelManager.Remove(viewModel);

			
            
		}

	}
}
