// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM;
using System.Collections.Generic;
using System.Linq;
using System;
using uFrame.IOC;
using uFrame.MVVM.Models;
using UnityEngine;

namespace Draterex
{
    /// <summary>
    /// Generated controller for LevelSelectManager view models. Every initialized model is kept in
    /// the manager injected under the name "LevelSelectManager".
    /// </summary>
    public class LevelSelectManagerControllerBase : Controller
    {
        
        
        private IViewModelManager _LevelSelectManagerViewModelManager;
        
        /// <summary>
        /// Filled by the container by name. It stays null until injection, and the enumerator below
        /// needs it.
        /// </summary>
        [Inject("LevelSelectManager")]
        public IViewModelManager LevelSelectManagerViewModelManager
        {
            get { return _LevelSelectManagerViewModelManager; }
			set { _LevelSelectManagerViewModelManager = value; }
        }
        
        /// <summary>
        /// Filters by type, so it yields only entries that are LevelSelectManagerViewModel.
        /// </summary>
        public IEnumerable<LevelSelectManagerViewModel> LevelSelectManagerViewModels
        {
            get
            {
                return LevelSelectManagerViewModelManager.OfType<LevelSelectManagerViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException for any other view model type.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLevelSelectManager(((LevelSelectManagerViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Create a new LevelSelectManager this will be used in commands and saving.
        /// </summary>
        public virtual LevelSelectManagerViewModel CreateLevelSelectManager()
        {
            // Each call uses a fresh GUID as the identifier, so separate calls never share one.
            return ((LevelSelectManagerViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelSelectManagerViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Called whenever a new LevelSelectManager is created, initialize all of the commands/triggers/conditions here, and load the model if necessary.
        /// </summary>
        /// <param name="viewModel">The View Model (UI Logic Container) for LevelSelectManager</param>
        /// <returns></returns>
        public virtual void InitializeLevelSelectManager (LevelSelectManagerViewModel viewModel)
        {
            // This Add pairs with the Remove in DisposingViewModel. Overrides must call base, or
            // the manager misses models or keeps disposed ones.
            LevelSelectManagerViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called whenever a LevelSelectManager is disposed, destroyed and/or destroyed and clean up any commands/triggers/handlers/stateMachines here
        /// </summary>
        /// <param name="viewModel">The View Model (UI Logic Container) for LevelSelectManager</param>
        /// <returns></returns>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LevelSelectManagerViewModelManager.Remove(viewModel);
        }
    }
}
