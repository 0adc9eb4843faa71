/*
 * Creates, wires and tracks SubMenu view models. InitializeSubMenu binds four commands to handler
 * methods and then adds the view model to the injected "SubMenu" manager, and DisposingViewModel
 * removes it. Each handler casts the command's sender and calls a virtual method that is empty
 * here, so opening, closing, finishing an animation or adding to the menu manager has no effect
 * unless a derived class overrides the matching method. A MenuManager view model is injected
 * alongside but not read in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class SubMenuControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<SubMenuViewModel> SubMenuViewModels
        {
            // Evaluated lazily, so the sequence follows Add and Remove calls made after it was
            // obtained.
            get { return SubMenuViewModelManager.OfType<SubMenuViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _SubMenuViewModelManager;
        
        [uFrame.IOC.Inject("SubMenu")]
        public uFrame.MVVM.IViewModelManager SubMenuViewModelManager
        {
            get { return _SubMenuViewModelManager; }
            set { _SubMenuViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under "MenuManager"; this class never reads it, but derived classes can use it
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

        public virtual SubMenuViewModel CreateSubMenu()
        {
            // Each call uses a new GUID string, giving distinct identifiers; the cast throws if
            // Create returns another type.
            return (SubMenuViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SubMenuViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // base.Initialize runs before the cast, so a wrong view model type fails only after
            // the base setup has completed.
            InitializeSubMenu((SubMenuViewModel)viewModel);
        }

        public virtual void InitializeSubMenu(SubMenuViewModel viewModel)
        {
            // All four actions are assigned before the Add call, so a submenu added here is listed
            // only once every command is bound.
            viewModel.OpenSubMenu.Action = OpenSubMenuHandler;
            viewModel.CloseSubMenu.Action = CloseSubMenuHandler;
            viewModel.FinishAnimation.Action = FinishAnimationHandler;
            viewModel.AddToMenuManager.Action = AddToMenuManagerHandler;
            SubMenuViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SubMenuViewModelManager.Remove(viewModel);
        }



        public virtual void OpenSubMenu(SubMenuViewModel viewModel)
        {

        }

        public virtual void CloseSubMenu(SubMenuViewModel viewModel)
        {

        }

        public virtual void FinishAnimation(SubMenuViewModel viewModel)
        {

        }

        /// <summary>
        /// Receives the whole AddToMenuManagerCommand instead of a single argument value, so an
        /// override can read any data on it.
        /// </summary>
        public virtual void AddToMenuManager(SubMenuViewModel viewModel, AddToMenuManagerCommand arg)
        {

        }

        public virtual void OpenSubMenuHandler(OpenSubMenuCommand command)
        {
            
// A sender that is not a SubMenuViewModel arrives as null rather than causing an exception here.
OpenSubMenu(command.Sender as SubMenuViewModel);
            
        }

        public virtual void CloseSubMenuHandler(CloseSubMenuCommand command)
        {
            
CloseSubMenu(command.Sender as SubMenuViewModel);
            
        }

        public virtual void FinishAnimationHandler(FinishAnimationCommand command)
        {
            
FinishAnimation(command.Sender as SubMenuViewModel);
            
        }

        public virtual void AddToMenuManagerHandler(AddToMenuManagerCommand command)
        {
            
// The command object itself is forwarded as the argument, alongside the cast sender.
AddToMenuManager(command.Sender as SubMenuViewModel, command);
            
        }

    }


}
