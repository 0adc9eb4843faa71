/*
 * Generated level layer on LevelController that creates PRallyLevelViewModel instances and binds
 * no commands. Initialization only registers the level in the PRallyLevel manager, and disposal
 * removes it after the base disposal runs.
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
	
	
	
    public class PRallyLevelControllerBase : LevelController {
        
        private IViewModelManager _PRallyLevelViewModelManager;
        
        /// <summary>
        /// Injected by the name "PRallyLevel". Every read and write of the level set goes through
        /// it.
        /// </summary>
        [Inject("PRallyLevel")]
        public IViewModelManager PRallyLevelViewModelManager {
            get {
                return _PRallyLevelViewModelManager;
            }
            set {
                _PRallyLevelViewModelManager = value;
            }
        }

        public IEnumerable<PRallyLevelViewModel> PRallyLevelViewModels { get { return PRallyLevelViewModelManager.OfType<PRallyLevelViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // The cast throws for a view model that is not a PRallyLevelViewModel.
            InitializePRallyLevel((PRallyLevelViewModel)viewModel);
			
            
            
		}

        public virtual PRallyLevelViewModel CreatePRallyLevel() {
            // Each call uses a fresh GUID string as the identifier.
            return (PRallyLevelViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new PRallyLevelViewModel(EventAggregator);
        }

        public virtual void InitializePRallyLevel(PRallyLevelViewModel viewModel) 
        {
            // An override that skips this base call leaves the level out of PRallyLevelViewModels.
            PRallyLevelViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            this.PRallyLevelViewModelManager.Remove(viewModel);

			
            
		}

	}
}
