using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    
    /// <summary>
    /// Controller base for loading screen view models, which keeps each created instance registered
    /// in the "LoadingScreen" view model manager.
    /// </summary>
    public class LoadingScreenControllerBase : Controller {
        
        private IViewModelManager _LoadingScreenViewModelManager;
        private MenuManagerViewModel _MenuManager;
        
        [Inject("LoadingScreen")]
        public IViewModelManager LoadingScreenViewModelManager {
            get {
                return this._LoadingScreenViewModelManager;
            }
            set {
                this._LoadingScreenViewModelManager = value;
            }
        }
        
        [Inject("MenuManager")]
        public MenuManagerViewModel MenuManager {
            get {
                return this._MenuManager;
            }
            set {
                this._MenuManager = value;
            }
        }
        
        /// <summary>
        /// Filters the manager's contents to loading screen view models, so anything else
        /// registered under the same key is skipped.
        /// </summary>
        public IEnumerable<LoadingScreenViewModel> LoadingScreenViewModels {
            get {
                return LoadingScreenViewModelManager.OfType<LoadingScreenViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeLoadingScreen(((LoadingScreenViewModel)(viewModel)));
        }
        
        /// <summary>
        /// This is the recommended way to create instances of the LoadingScreenViewModel.  You should
        /// call CreateLoadingScreen in your controllers to get new instances of the view model.
        /// </summary>
        /// <returns>Returns a instance of LoadingScreenViewModel.</returns>
        public virtual LoadingScreenViewModel CreateLoadingScreen() {
            // A fresh GUID is used as the identifier, so every call yields a separate instance
            // rather than a shared one.
            return ((LoadingScreenViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Overrided by the framework to create instances of LoadingScreenViewModel.
        /// You should use CreateLoadingScreen to create viewmodels in your controllers.
        /// </summary>
        /// <returns>Returns a instance of LoadingScreenViewModel.</returns>
        public override ViewModel CreateEmpty() {
            return new LoadingScreenViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Called whenever a LoadingScreenViewModel is created including during object de-serialization.
        /// </summary>
        /// <param name="viewModel">The LoadingScreenViewModel instance that was created.</param>
        public virtual void InitializeLoadingScreen(LoadingScreenViewModel viewModel) {
            // Registers the instance so it appears in LoadingScreenViewModels until
            // DisposingViewModel removes it.
            LoadingScreenViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        ///Called by the framework when a ViewModel is disposing.  Use this method to clean-up resources.
        ///WARNING Any code below the base call may not execute in some circumstances!
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Runs after the base call, so per the warning above this removal may be skipped and
            // the instance can stay listed.
            LoadingScreenViewModelManager.Remove(viewModel);
        }
    }
}
