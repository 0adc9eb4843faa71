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
	/// Argument carries the requested on/off state.
	/// </summary>
	public class EnableSoundCommand : uFrame.MVVM.ViewModelCommand {
	
	    private bool _Argument;

        public bool Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
	public class EnableMusicCommand : uFrame.MVVM.ViewModelCommand {
	
	    private bool _Argument;

        public bool Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }

    /// <summary>
    /// Wires up the audio toggle commands and tracks AudioSettings models under the "AudioSettings"
    /// key.
    /// </summary>
    public class AudioSettingsControllerBase : uFrame.MVVM.Controller {
    
        private uFrame.MVVM.IViewModelManager _AudioSettingsViewModelManager;

        private AudioSettingsViewModel _AudioSettings;

        /// <summary>
        /// Exposes the  AudioSettingsItems domain object collection to the IOC System.
        /// </summary>
        [Inject("AudioSettings")]
        public uFrame.MVVM.IViewModelManager AudioSettingsViewModelManager
        {
            get { return _AudioSettingsViewModelManager; }
            set { _AudioSettingsViewModelManager = value; }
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
        
        public IEnumerable<AudioSettingsViewModel> AudioSettingsViewModels
        {
            get
            {
                return this.AudioSettingsViewModelManager.OfType<AudioSettingsViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeAudioSettings(viewModel as AudioSettingsViewModel);
        }
        
        public virtual AudioSettingsViewModel CreateAudioSettings() {
            return Create(System.Guid.NewGuid().ToString()) as AudioSettingsViewModel;
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new AudioSettingsViewModel(EventAggregator);
        }

        /// <summary>
        /// The handlers are attached before registration so the commands work as soon as the model
        /// is listed.
        /// </summary>
        public virtual void InitializeAudioSettings(AudioSettingsViewModel viewModel) {
            
            viewModel.EnableSound.Action = EnableSoundHandler;
            viewModel.EnableMusic.Action = EnableMusicHandler;
            AudioSettingsViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.AudioSettingsViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Unwraps the command into the overridable EnableSound with the sender and the flag.
        /// </summary>
        public virtual void EnableSoundHandler (EnableSoundCommand command)
        {
            EnableSound(command.Sender as AudioSettingsViewModel, command.Argument);
        }

        public virtual void EnableMusicHandler (EnableMusicCommand command)
        {
            EnableMusic(command.Sender as AudioSettingsViewModel, command.Argument);
        }
        
        public virtual void EnableSound(AudioSettingsViewModel viewModel, bool arg) {}

        public virtual void EnableMusic(AudioSettingsViewModel viewModel, bool arg) {}
    }
}
