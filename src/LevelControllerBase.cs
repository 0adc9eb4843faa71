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
    /// Generated base controller for levels. It wires each level's SelectLevel and OpenLevel
    /// signals to handlers and tracks the level in the "Level" manager.
    /// </summary>
    public class LevelControllerBase : Controller
    {
        
        
        private IViewModelManager _LevelViewModelManager;
        
        [Inject("Level")]
        public IViewModelManager LevelViewModelManager
        {
            get { return _LevelViewModelManager; }
			set { _LevelViewModelManager = value; }
        }
        
        public IEnumerable<LevelViewModel> LevelViewModels
        {
            get
            {
                return LevelViewModelManager.OfType<LevelViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model that is not a
            // LevelViewModel.
            InitializeLevel(((LevelViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Create a new Level this will be used in commands and saving.
        /// </summary>
        public virtual LevelViewModel CreateLevel()
        {
            // Each call uses a fresh GUID as the identifier.
            return ((LevelViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Called whenever a new Level is created, initialize all of the commands/triggers/conditions here, and load the model if necessary.
        /// </summary>
        /// <param name="viewModel">The View Model (UI Logic Container) for Level</param>
        /// <returns></returns>
        public virtual void InitializeLevel (LevelViewModel viewModel)
        {
            // Action is assigned, not added to, so each level has exactly one handler per command.
            viewModel.SelectLevel.Action = SelectLevelHandler;
            viewModel.OpenLevel.Action = OpenLevelHandler;
            LevelViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Called whenever a Level is disposed, destroyed and/or destroyed and clean up any commands/triggers/handlers/stateMachines here
        /// </summary>
        /// <param name="viewModel">The View Model (UI Logic Container) for Level</param>
        /// <returns></returns>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            // Removing here balances the Add in InitializeLevel, so disposed levels leave
            // LevelViewModels.
            base.DisposingViewModel(viewModel);
            LevelViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Executed when the SelectLevel command is invoked by the view.
        /// Inheritors Should Override this method instead of SelectLevelHandler
        /// </summary>
        /// <param name="viewModel">The view model for the control.</param>
        public virtual void SelectLevel (LevelViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Executed when the OpenLevel command is invoked by the view.
        /// Inheritors Should Override this method instead of OpenLevelHandler
        /// </summary>
        /// <param name="viewModel">The view model for the control.</param>
        public virtual void OpenLevel (LevelViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Unwraps the command into its sending level. 'as' yields null for any other sender, and
        /// that null is passed on to SelectLevel or OpenLevel.
        /// </summary>
        public virtual void SelectLevelHandler (SelectLevelCommand command)
        {
            SelectLevel(command.Sender as LevelViewModel);
        }
        
        public virtual void OpenLevelHandler (OpenLevelCommand command)
        {
            OpenLevel(command.Sender as LevelViewModel);
        }
    }
}
