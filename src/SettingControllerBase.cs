using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using UniRx;

namespace Draterex
{
	/// <summary>
	/// Commands that route a setting's refresh and save to the controller.
	/// </summary>
	public class RefreshValueCommand : uFrame.MVVM.ViewModelCommand {
    }
	public class SaveValueCommand : uFrame.MVVM.ViewModelCommand {
    }

    /// <summary>
    /// Wires up SettingViewModel commands and tracks the live settings in the "Setting" manager.
    /// </summary>
    public class SettingControllerBase : uFrame.MVVM.Controller {
    
        private uFrame.MVVM.IViewModelManager _SettingViewModelManager;

        private AudioSettingsViewModel _AudioSettings;

        /// <summary>
        /// Exposes the  SettingItems domain object collection to the IOC System.
        /// </summary>
        [Inject("Setting")]
        public uFrame.MVVM.IViewModelManager SettingViewModelManager
        {
            get { return _SettingViewModelManager; }
            set { _SettingViewModelManager = value; }
        }

        /// <summary>
        /// Exposes the  AudioSettings domain object to the IOC System.
        /// </summary>
        [Inject("AudioSettings")]
        public AudioSettingsViewModel AudioSettings
        {
            get { return _AudioSettings; }
            set { _AudioSettings = value; }
        }
        
        public IEnumerable<SettingViewModel> SettingViewModels
        {
            get
            {
                return this.SettingViewModelManager.OfType<SettingViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSetting(viewModel as SettingViewModel);
        }
        
        public virtual SettingViewModel CreateSetting() {
            // A new GUID is used as the identifier, so every created setting is distinct.
            return Create(System.Guid.NewGuid().ToString()) as SettingViewModel;
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SettingViewModel(EventAggregator);
        }

        /// <summary>
        /// Both command actions must be set before the model is added. Otherwise the commands would
        /// do nothing.
        /// </summary>
        public virtual void InitializeSetting(SettingViewModel viewModel) {
            
            viewModel.RefreshValue.Action = RefreshValueHandler;
            viewModel.SaveValue.Action = SaveValueHandler;
            SettingViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Removes the model from the manager so that disposed settings stop showing up in
        /// SettingViewModels.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.SettingViewModelManager.Remove(viewModel);
        }
        
        public virtual void RefreshValue(SettingViewModel viewModel) {}

        public virtual void SaveValue(SettingViewModel viewModel) {}

        /// <summary>
        /// Sender is cast with `as`, so a sender of another type arrives as null.
        /// </summary>
        public virtual void RefreshValueHandler (RefreshValueCommand command)
        {
            RefreshValue(command.Sender as SettingViewModel);
        }

        public virtual void SaveValueHandler (SaveValueCommand command)
        {
            SaveValue(command.Sender as SettingViewModel);
        }
    }
}
