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
    /// Controller base for reload button view models; it wires the SendReload command and tracks
    /// instances in the "ReloadButton" manager.
    /// </summary>
    public class ReloadButtonControllerBase : Controller {
        
        private IViewModelManager _ReloadButtonViewModelManager;
        private MenuManagerViewModel _MenuManager;
        
        [Inject("ReloadButton")]
        public IViewModelManager ReloadButtonViewModelManager {
            get {
                return this._ReloadButtonViewModelManager;
            }
            set {
                this._ReloadButtonViewModelManager = value;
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
        
        public IEnumerable<ReloadButtonViewModel> ReloadButtonViewModels {
            get {
                // Only reload button view models are returned from the shared manager.
                return ReloadButtonViewModelManager.OfType<ReloadButtonViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeReloadButton(((ReloadButtonViewModel)(viewModel)));
        }
        
        /// <summary>
        /// This is the recommended way to create instances of the ReloadButtonViewModel.  You should
        /// call CreateReloadButton in your controllers to get new instances of the view model.
        /// </summary>
        /// <returns>Returns a instance of ReloadButtonViewModel.</returns>
        public virtual ReloadButtonViewModel CreateReloadButton() {
            // Each call makes a new identifier from a GUID, so instances are never reused.
            return ((ReloadButtonViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Overrided by the framework to create instances of ReloadButtonViewModel.
        /// You should use CreateReloadButton to create viewmodels in your controllers.
        /// </summary>
        /// <returns>Returns a instance of ReloadButtonViewModel.</returns>
        public override ViewModel CreateEmpty() {
            return new ReloadButtonViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Called whenever a ReloadButtonViewModel is created including during object de-serialization.
        /// </summary>
        /// <param name="viewModel">The ReloadButtonViewModel instance that was created.</param>
        public virtual void InitializeReloadButton(ReloadButtonViewModel viewModel) {
            // The command must be wired before the view model is used, or sending SendReload does
            // nothing.
            viewModel.SendReload.Action = SendReloadHandler;
            ReloadButtonViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        ///Called by the framework when a ViewModel is disposing.  Use this method to clean-up resources.
        ///WARNING Any code below the base call may not execute in some circumstances!
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Per the warning above, this removal may not run, leaving the instance in the
            // manager.
            ReloadButtonViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Hook for subclasses; the base does nothing.
        /// </summary>
        public virtual void SendReload(ReloadButtonViewModel viewModel) {
            
        }
        
        /// <summary>
        ///Called when the SendReload command is sent
        /// </summary>
        public virtual void SendReloadHandler(SendReloadCommand command) {
            // The sender is cast with "as", so a sender of another type arrives as null.
            this.SendReload(command.Sender as ReloadButtonViewModel);
        }
    }
}
