/*
 * Creates, wires and tracks SettingItem view models. InitializeSettingItem binds four commands,
 * three that change a string, number or bool value and one that loads a value, to handlers, then
 * adds the view model to the injected "SettingItem" manager; DisposingViewModel removes it. Each
 * handler casts the sender and forwards it, with the command's typed argument where there is one,
 * to an empty virtual method, so nothing happens unless a derived class overrides those methods.
 * The MenuManager view model is injected but not read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class SettingItemControllerBase : uFrame.MVVM.Controller
    {
        public System.Collections.Generic.IEnumerable<SettingItemViewModel> SettingItemViewModels
        {
            // Lazily filtered, so each enumeration reflects the items currently held by the
            // manager.
            get { return SettingItemViewModelManager.OfType<SettingItemViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _SettingItemViewModelManager;
        
        [uFrame.IOC.Inject("SettingItem")]
        public uFrame.MVVM.IViewModelManager SettingItemViewModelManager
        {
            get { return _SettingItemViewModelManager; }
            set { _SettingItemViewModelManager = value; }
        }

        private MenuManagerViewModel _MenuManager;
        
        /// <summary>
        /// Injected under "MenuManager" and not read in this class; available to derived classes.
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

        public virtual SettingItemViewModel CreateSettingItem()
        {
            // Each call uses a new GUID string as identifier; the cast throws when Create yields a
            // different type.
            return (SettingItemViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SettingItemViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // base.Initialize finishes before the cast, so a wrong type fails only after the base
            // setup.
            InitializeSettingItem((SettingItemViewModel)viewModel);
        }

        public virtual void InitializeSettingItem(SettingItemViewModel viewModel)
        {
            // All four actions are set before the Add call, so an item added here is listed only
            // once all its bindings are in place.
            viewModel.ChangeStringValue.Action = ChangeStringValueHandler;
            viewModel.ChangeNumberValue.Action = ChangeNumberValueHandler;
            viewModel.ChangeBoolValue.Action = ChangeBoolValueHandler;
            viewModel.LoadValue.Action = LoadValueHandler;
            SettingItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SettingItemViewModelManager.Remove(viewModel);
        }



        public virtual void LoadValue(SettingItemViewModel viewModel)
        {

        }

        public virtual void ChangeStringValue(SettingItemViewModel viewModel, string arg)
        {

        }

        /// <summary>
        /// The value arrives as a float, so whole numbers reach an override as float values, for
        /// example 3 as 3.0f.
        /// </summary>
        public virtual void ChangeNumberValue(SettingItemViewModel viewModel, float arg)
        {

        }

        public virtual void ChangeBoolValue(SettingItemViewModel viewModel, bool arg)
        {

        }

        public virtual void ChangeStringValueHandler(ChangeStringValueCommand command)
        {
            
// The string argument is forwarded unchanged; a sender of another type arrives as null.
ChangeStringValue(command.Sender as SettingItemViewModel, command.Argument);
            
        }

        public virtual void ChangeNumberValueHandler(ChangeNumberValueCommand command)
        {
            
// Forwards the float argument exactly as the command carries it.
ChangeNumberValue(command.Sender as SettingItemViewModel, command.Argument);
            
        }

        public virtual void ChangeBoolValueHandler(ChangeBoolValueCommand command)
        {
            
// Forwards the bool argument; the sender cast follows the same null-on-mismatch rule as the other
// handlers.
ChangeBoolValue(command.Sender as SettingItemViewModel, command.Argument);
            
        }

        public virtual void LoadValueHandler(LoadValueCommand command)
        {
            
// LoadValue takes no argument, so only the cast sender is passed.
LoadValue(command.Sender as SettingItemViewModel);
            
        }

    }


}
