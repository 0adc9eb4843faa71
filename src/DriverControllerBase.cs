/*
 * Generated driver layer deriving from Controller that creates DriverViewModel instances and binds
 * no commands. InitializeDriver only registers the view model in the Driver manager, and disposal
 * removes it again after the base disposal.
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
	
	
	
    public class DriverControllerBase : Controller {
        
        private IViewModelManager _DriverViewModelManager;
        
        [Inject("Driver")]
        public IViewModelManager DriverViewModelManager {
            get {
                return _DriverViewModelManager;
            }
            set {
                _DriverViewModelManager = value;
            }
        }

        private PRallyGameCoreViewModel _PRallyGameCore;
        
        /// <summary>
        /// Game-core view model injected by the name "PRallyGameCore" for overrides to use.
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

        public IEnumerable<DriverViewModel> DriverViewModels { get { return DriverViewModelManager.OfType<DriverViewModel>(); } }

        public override void Setup() {
            base.Setup();
            
            
        }
        
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			 
            // Throws InvalidCastException for any view model that is not a DriverViewModel.
            InitializeDriver((DriverViewModel)viewModel);
			
            
            
		}

        public virtual DriverViewModel CreateDriver() {
            // Every driver created this way gets a new GUID string as its identifier.
            return (DriverViewModel)Create((Guid.NewGuid().ToString()));
		}

        public override ViewModel CreateEmpty() {
            return new DriverViewModel(EventAggregator);
        }

        public virtual void InitializeDriver(DriverViewModel viewModel) 
        {
            // This registration is the method's whole work. An override that skips the base call
            // leaves the driver out of DriverViewModels.
            DriverViewModelManager.Add(viewModel);
			
        }
        
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);

            this.DriverViewModelManager.Remove(viewModel);

			
            
		}

	}
}
