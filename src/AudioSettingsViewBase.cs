/*
 * Binds a Unity view to an AudioSettingsViewModel with four SettingViewModel properties, an
 * Initialized flag and two commands. InitializeViewModel fills a new model from linked child views
 * and the serialized _Initialized flag. Bind then subscribes each property and command to an
 * overridable handler, but only where the matching serialized _Bind toggle is on. The Execute
 * methods push commands back into the model's signals with AudioSettings as sender, and subclasses
 * override the empty virtual handlers to react.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using Draterex;


namespace Draterex
{
    public class AudioSettingsViewBase : uFrame.MVVM.ViewBase
    {
        /// <summary>
        /// Linked child view whose view model InitializeViewModel fetches and assigns to
        /// SoundEnabled; the three ViewBase fields below feed MusicEnabled, SoundVolume and
        /// MusicVolume the same way, and an unlinked field leaves its property null.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public uFrame.MVVM.ViewBase _SoundEnabled;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public uFrame.MVVM.ViewBase _MusicEnabled;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public uFrame.MVVM.ViewBase _SoundVolume;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public uFrame.MVVM.ViewBase _MusicVolume;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _Initialized;

        /// <summary>
        /// Passed as the last argument of the SoundEnabled BindProperty call; FormerlySerializedAs
        /// lets Unity load a value stored under the name _SoundEnabledonlyWhenChanged, and the
        /// three flags below work the same way for their properties.
        /// </summary>
        [UFGroup("SoundEnabled")]
        [SerializeField]
        [FormerlySerializedAs("_SoundEnabledonlyWhenChanged")]
        [HideInInspector]
        protected bool _SoundEnabledOnlyWhenChanged = false;
        
        [UFGroup("MusicEnabled")]
        [SerializeField]
        [FormerlySerializedAs("_MusicEnabledonlyWhenChanged")]
        [HideInInspector]
        protected bool _MusicEnabledOnlyWhenChanged = false;
        
        [UFGroup("MusicVolume")]
        [SerializeField]
        [FormerlySerializedAs("_MusicVolumeonlyWhenChanged")]
        [HideInInspector]
        protected bool _MusicVolumeOnlyWhenChanged = false;
        
        [UFGroup("SoundVolume")]
        [SerializeField]
        [FormerlySerializedAs("_SoundVolumeonlyWhenChanged")]
        [HideInInspector]
        protected bool _SoundVolumeOnlyWhenChanged = false;
        
#region Toggles

        /// <summary>
        /// Each _Bind toggle is checked in Bind; when one is false, that property or command gets
        /// no subscription, so its handler is never called through this view.
        /// </summary>
        [UFToggleGroup("SoundEnabled")]
        [HideInInspector]
        public bool _BindSoundEnabled = true;
        
        [UFToggleGroup("MusicEnabled")]
        [HideInInspector]
        public bool _BindMusicEnabled = true;
        
        [UFToggleGroup("MusicVolume")]
        [HideInInspector]
        public bool _BindMusicVolume = true;
        
        [UFToggleGroup("SoundVolume")]
        [HideInInspector]
        public bool _BindSoundVolume = true;
        
        [UFToggleGroup("EnableMusic")]
        [HideInInspector]
        public bool _BindEnableMusic = true;
        
        [UFToggleGroup("EnableSound")]
        [HideInInspector]
        public bool _BindEnableSound = true;
        
         #endregion
        
        public override string DefaultIdentifier {
            get {
                return "AudioSettings";
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(Draterex.AudioSettingsViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read, so it yields null when no model is set and throws
        /// InvalidCastException if a model of another type was assigned.
        /// </summary>
        public Draterex.AudioSettingsViewModel AudioSettings
        {
            get
            {
                return ((Draterex.AudioSettingsViewModel)(ViewModelObject));
            }
        }

        /// <summary>
        /// The as-cast after FetchViewModel yields null when the fetched model is not a
        /// SettingViewModel, so a wrongly linked view silently leaves that property null instead of
        /// failing.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedViewModel = ((Draterex.AudioSettingsViewModel)(model));
            typedViewModel.SoundEnabled = _SoundEnabled != null? uFrame.MVVM.Services.ViewService.FetchViewModel(_SoundEnabled) as Draterex.SettingViewModel : null;
            typedViewModel.MusicEnabled = _MusicEnabled != null? uFrame.MVVM.Services.ViewService.FetchViewModel(_MusicEnabled) as Draterex.SettingViewModel : null;
            typedViewModel.SoundVolume = _SoundVolume != null? uFrame.MVVM.Services.ViewService.FetchViewModel(_SoundVolume) as Draterex.SettingViewModel : null;
            typedViewModel.MusicVolume = _MusicVolume != null? uFrame.MVVM.Services.ViewService.FetchViewModel(_MusicVolume) as Draterex.SettingViewModel : null;
            typedViewModel.Initialized = _Initialized;

        }
        /// <summary>
        /// Subscribes SoundEnabled, MusicEnabled, MusicVolume and SoundVolume, then the two
        /// commands; every subscription reads AudioSettings, so a null view model makes the first
        /// enabled one throw.
        /// </summary>
        public override void Bind()
        {
            base.Bind();

			if(_BindSoundEnabled)
			{
				this.BindProperty<Draterex.SettingViewModel>(AudioSettings.SoundEnabledProperty, SoundEnabledChanged, _SoundEnabledOnlyWhenChanged);
			}
			
			if(_BindMusicEnabled)
			{
				this.BindProperty<Draterex.SettingViewModel>(AudioSettings.MusicEnabledProperty, MusicEnabledChanged, _MusicEnabledOnlyWhenChanged);
			}
			
			if(_BindMusicVolume)
			{
				this.BindProperty<Draterex.SettingViewModel>(AudioSettings.MusicVolumeProperty, MusicVolumeChanged, _MusicVolumeOnlyWhenChanged);
			}
			
			if(_BindSoundVolume)
			{
				this.BindProperty<Draterex.SettingViewModel>(AudioSettings.SoundVolumeProperty, SoundVolumeChanged, _SoundVolumeOnlyWhenChanged);
			}
			
			if(_BindEnableMusic)
			{
				this.BindCommandExecuted<Draterex.EnableMusicCommand>(AudioSettings.EnableMusic, EnableMusicExecuted);
			}
			
			if(_BindEnableSound)
			{
				this.BindCommandExecuted<Draterex.EnableSoundCommand>(AudioSettings.EnableSound, EnableSoundExecuted);
			}
        }

        /// <summary>
        /// Empty hooks called through the BindProperty subscriptions in Bind; the argument can be
        /// null, since InitializeViewModel assigns null for unlinked or mistyped child views.
        /// </summary>
        public virtual void SoundEnabledChanged(Draterex.SettingViewModel arg1)
        {
            
        }
        public virtual void MusicEnabledChanged(Draterex.SettingViewModel arg1)
        {
            
        }
        public virtual void MusicVolumeChanged(Draterex.SettingViewModel arg1)
        {
            
        }
        public virtual void SoundVolumeChanged(Draterex.SettingViewModel arg1)
        {
            
        }

        /// <summary>
        /// Called through BindCommandExecuted whenever the EnableMusic signal publishes a command;
        /// empty here so subclasses can react.
        /// </summary>
        public virtual void EnableMusicExecuted(Draterex.EnableMusicCommand command)
        {
            
        }

        public virtual void EnableSoundExecuted(Draterex.EnableSoundCommand command)
        {
            
        }

        /// <summary>
        /// Overwrites any Sender already on the command with this view's model before publishing,
        /// so handlers of the signal always see AudioSettings as its source.
        /// </summary>
        public virtual void ExecuteEnableSound(Draterex.EnableSoundCommand command)
        {
            command.Sender = AudioSettings;
            AudioSettings.EnableSound.OnNext(command);
        }

        public virtual void ExecuteEnableMusic(Draterex.EnableMusicCommand command)
        {
            command.Sender = AudioSettings;
            AudioSettings.EnableMusic.OnNext(command);
        }

        /// <summary>
        /// Builds the command from a bool; unlike the view model's own ExecuteEnableSound, this
        /// overload also sets Sender to AudioSettings.
        /// </summary>
        public virtual void ExecuteEnableSound(bool arg)
        {
            AudioSettings.EnableSound.OnNext(new EnableSoundCommand(){ Sender = AudioSettings, Argument = arg});
        }

        public virtual void ExecuteEnableMusic(bool arg)
        {
            AudioSettings.EnableMusic.OnNext(new EnableMusicCommand(){ Sender = AudioSettings, Argument = arg});
        }
    }
}
