/*
 * Creates, wires and tracks MenuItem view models. Initialize binds the view model's three
 * animation commands to handler methods and then adds it to the injected "MenuItem" manager, and
 * DisposingViewModel removes it. Each handler takes the command's sender and passes it to a
 * matching virtual method that is empty here, so the commands have no effect unless a derived
 * class overrides those methods. The injected MenuManager view model is not read in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class MenuItemControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<MenuItemViewModel> MenuItemViewModels
        {
            // Evaluated lazily on each enumeration, so it tracks Add and Remove calls made after
            // the sequence was obtained.
            get { return MenuItemViewModelManager.OfType<MenuItemViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _MenuItemViewModelManager;
        
        [uFrame.IOC.Inject("MenuItem")]
        public uFrame.MVVM.IViewModelManager MenuItemViewModelManager
        {
            get { return _MenuItemViewModelManager; }
            set { _MenuItemViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under the name "MenuManager"; nothing in this class reads it, but derived
        /// classes can reach it through this public property.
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

        public virtual MenuItemViewModel CreateMenuItem()
        {
            // A new GUID string per call gives each item a distinct identifier, and the cast
            // throws if Create returns a different view model type.
            return (MenuItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuItemViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMenuItem((MenuItemViewModel)viewModel);
        }

        public virtual void InitializeMenuItem(MenuItemViewModel viewModel)
        {
            // The actions are assigned before the Add call, so an item enters the manager only
            // with its command bindings in place.
            viewModel.AnimateIn.Action = AnimateInHandler;
            viewModel.AnimateOut.Action = AnimateOutHandler;
            viewModel.FinishAnimating.Action = FinishAnimatingHandler;
            MenuItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MenuItemViewModelManager.Remove(viewModel);
        }



        public virtual void AnimateIn(MenuItemViewModel viewModel)
        {

        }

        public virtual void AnimateOut(MenuItemViewModel viewModel)
        {

        }

        public virtual void FinishAnimating(MenuItemViewModel viewModel)
        {

        }

        public virtual void AnimateInHandler(AnimateInCommand command)
        {
            
// The as-cast yields null when the sender is not a MenuItemViewModel, so AnimateIn receives null
// instead of the handler throwing.
AnimateIn(command.Sender as MenuItemViewModel);
            
        }

        public virtual void AnimateOutHandler(AnimateOutCommand command)
        {
            
AnimateOut(command.Sender as MenuItemViewModel);
            
        }

        public virtual void FinishAnimatingHandler(FinishAnimatingCommand command)
        {
            
FinishAnimating(command.Sender as MenuItemViewModel);
            
        }

    }


}
