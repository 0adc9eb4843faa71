/*
 * Creates, wires and tracks MenuTransition view models. InitializeMenuTransition binds the
 * ActivateTransition and ActivateSceneTransition commands to handlers and then adds the view model
 * to the injected "MenuTransition" manager; DisposingViewModel removes it. Each handler casts the
 * command's sender and calls an empty virtual method, so both commands do nothing unless a derived
 * class overrides ActivateTransition or ActivateSceneTransition. A MenuManager view model is
 * injected as well but not read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuTransitionControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<MenuTransitionViewModel> MenuTransitionViewModels
        {
            // Lazily filtered on each enumeration, so it reflects the manager's contents at
            // iteration time.
            get { return MenuTransitionViewModelManager.OfType<MenuTransitionViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuTransitionViewModelManager;
        
        [uFrame.IOC.Inject("MenuTransition")]
        public uFrame.MVVM.IViewModelManager MenuTransitionViewModelManager
        {
            get { return _MenuTransitionViewModelManager; }
            set { _MenuTransitionViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under "MenuManager" and not read in this class; derived classes can use it
        /// through this property.
        /// </summary>
        [uFrame.IOC.Inject("MenuManager")]
        public MenuManagerViewModel MenuManager
        {
            get { return _MenuManager; }
            set { _MenuManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual MenuTransitionViewModel CreateMenuTransition()
        {
            // A new GUID string per call gives distinct identifiers; the cast throws if Create
            // returns another type.
            return (MenuTransitionViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuTransitionViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMenuTransition((MenuTransitionViewModel)viewModel);
        }

        public virtual void InitializeMenuTransition(MenuTransitionViewModel viewModel)
        {
            // Both actions are set before the Add call, so a transition added here is listed only
            // after it can respond to its commands.
            viewModel.ActivateTransition.Action = ActivateTransitionHandler;
            viewModel.ActivateSceneTransition.Action = ActivateSceneTransitionHandler;
            MenuTransitionViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MenuTransitionViewModelManager.Remove(viewModel);
        }



        public virtual void ActivateSceneTransition(MenuTransitionViewModel viewModel)
        {

        }

        /// <summary>
        /// Receives the whole command rather than a single argument value, so an override can read
        /// any data the command carries.
        /// </summary>
        public virtual void ActivateTransition(MenuTransitionViewModel viewModel, ActivateTransitionCommand arg)
        {

        }

        public virtual void ActivateTransitionHandler(ActivateTransitionCommand command)
        {
            
// A sender that is not a MenuTransitionViewModel arrives as null; the command object itself is
// forwarded as the argument.
ActivateTransition(command.Sender as MenuTransitionViewModel, command);
            
        }

        public virtual void ActivateSceneTransitionHandler(ActivateSceneTransitionCommand command)
        {
            
// This command carries no argument, so only the cast sender is forwarded.
ActivateSceneTransition(command.Sender as MenuTransitionViewModel);
            
        }

    }


}
