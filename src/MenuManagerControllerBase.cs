/*
 * Creates, wires and tracks MenuManager view models, adding each to the injected "MenuManager"
 * manager on Initialize and removing it on disposal. InitializeMenuManager binds six commands to
 * handler methods, and every handler forwards the command's sender, plus its argument or the
 * command itself, to a virtual method that is empty here. Those commands therefore do nothing
 * unless a derived class overrides the methods. A single MenuManagerViewModel is injected as well,
 * under the same name as the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuManagerControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<MenuManagerViewModel> MenuManagerViewModels
        {
            // Lazy filter over the manager, re-run on each enumeration; it throws if the manager
            // has not been injected.
            get { return MenuManagerViewModelManager.OfType<MenuManagerViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuManagerViewModelManager;
        
        /// <summary>
        /// Shares the injection name "MenuManager" with the MenuManager property below, but the two
        /// properties have different types.
        /// </summary>
        [uFrame.IOC.Inject("MenuManager")]
        public uFrame.MVVM.IViewModelManager MenuManagerViewModelManager
        {
            get { return _MenuManagerViewModelManager; }
            set { _MenuManagerViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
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

        public virtual MenuManagerViewModel CreateMenuManager()
        {
            // Each call gets a new GUID string as its identifier; the cast throws
            // InvalidCastException if Create yields another type.
            return (MenuManagerViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuManagerViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // base.Initialize completes before the cast, so a wrong view model type fails only
            // after the base setup has run.
            InitializeMenuManager((MenuManagerViewModel)viewModel);
        }

        public virtual void InitializeMenuManager(MenuManagerViewModel viewModel)
        {
            // All six actions are assigned before the Add call, so an instance added here is
            // listed only once its command bindings are in place.
            viewModel.TransitionSimul.Action = TransitionSimulHandler;
            viewModel.CloseCurrentMenu.Action = CloseCurrentMenuHandler;
            viewModel.TransitionAdd.Action = TransitionAddHandler;
            viewModel.DisableMenu.Action = DisableMenuHandler;
            viewModel.AddMenuStack.Action = AddMenuStackHandler;
            viewModel.TransitionPopup.Action = TransitionPopupHandler;
            MenuManagerViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MenuManagerViewModelManager.Remove(viewModel);
        }



        public virtual void CloseCurrentMenu(MenuManagerViewModel viewModel)
        {

        }

        public virtual void TransitionSimul(MenuManagerViewModel viewModel, string arg)
        {

        }

        public virtual void TransitionAdd(MenuManagerViewModel viewModel, string arg)
        {

        }

        public virtual void DisableMenu(MenuManagerViewModel viewModel, MenuDisableType arg)
        {

        }

        public virtual void AddMenuStack(MenuManagerViewModel viewModel, AddMenuStackCommand arg)
        {

        }

        public virtual void TransitionPopup(MenuManagerViewModel viewModel, string arg)
        {

        }

        public virtual void TransitionSimulHandler(TransitionSimulCommand command)
        {
            
// The string argument is passed through unchanged, and a sender of another type arrives as null.
TransitionSimul(command.Sender as MenuManagerViewModel, command.Argument);
            
        }

        public virtual void CloseCurrentMenuHandler(CloseCurrentMenuCommand command)
        {
            
CloseCurrentMenu(command.Sender as MenuManagerViewModel);
            
        }

        public virtual void TransitionAddHandler(TransitionAddCommand command)
        {
            
TransitionAdd(command.Sender as MenuManagerViewModel, command.Argument);
            
        }

        public virtual void DisableMenuHandler(DisableMenuCommand command)
        {
            
// DisableMenu receives the MenuDisableType value the command carries.
DisableMenu(command.Sender as MenuManagerViewModel, command.Argument);
            
        }

        public virtual void AddMenuStackHandler(AddMenuStackCommand command)
        {
            
// Unlike the string commands, the whole AddMenuStackCommand is passed as the argument, so an
// override can read any of its members, not just one value.
AddMenuStack(command.Sender as MenuManagerViewModel, command);
            
        }

        public virtual void TransitionPopupHandler(TransitionPopupCommand command)
        {
            
// Same pattern as TransitionSimul: the sender is cast with as and the string argument is forwarded
// as is.
TransitionPopup(command.Sender as MenuManagerViewModel, command.Argument);
            
        }

    }


}
