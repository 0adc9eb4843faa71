/*
 * Holds audio settings state as four reactive SettingViewModel properties, a reactive Initialized
 * flag and two command signals that take a bool argument. The P<> and Signal objects start null
 * and are created only in Bind, so the value properties and ExecuteEnableSound/ExecuteEnableMusic
 * throw NullReferenceException if used earlier. Read and Write persist the same five values under
 * matching keys, handling the nested settings only when the stream deep-serializes. FillCommands
 * and FillProperties describe the commands and properties to the framework.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.ECS;
using UnityEngine.Events;
using uFrame.Serialization;


namespace Draterex
{
    public class AudioSettingsViewModelBase : uFrame.MVVM.ViewModel
    {
        /// <summary>
        /// Reactive backing wrappers, null until Bind creates them; the value properties below read
        /// and write through them.
        /// </summary>
        private uFrame.MVVM.P<Draterex.SettingViewModel> _SoundEnabledProperty;
        
        private uFrame.MVVM.P<Draterex.SettingViewModel> _MusicEnabledProperty;
        
        private uFrame.MVVM.P<Draterex.SettingViewModel> _SoundVolumeProperty;
        
        private uFrame.MVVM.P<Draterex.SettingViewModel> _MusicVolumeProperty;
        
        private uFrame.MVVM.P<bool> _InitializedProperty;
        

        /// <summary>
        /// Command signals, also null until Bind; views subscribe to them through the EnableSound
        /// and EnableMusic properties.
        /// </summary>
        private Signal<EnableSoundCommand> _EnableSound;
        private Signal<EnableMusicCommand> _EnableMusic;
        

        /// <summary>
        /// Passes the event aggregator to the base ViewModel; no property or signal exists yet
        /// after construction.
        /// </summary>
        public AudioSettingsViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }


        /// <summary>
        /// Exposes the wrapper itself for binding, as AudioSettingsViewBase.Bind does; Bind writes
        /// the backing field directly, so it replaces any wrapper set through this setter.
        /// </summary>
        public virtual uFrame.MVVM.P<Draterex.SettingViewModel> SoundEnabledProperty
        {
            get
            {
                return _SoundEnabledProperty;
            }
            set
            {
                _SoundEnabledProperty = value;
            }
        }


        public virtual uFrame.MVVM.P<Draterex.SettingViewModel> MusicEnabledProperty
        {
            get
            {
                return _MusicEnabledProperty;
            }
            set
            {
                _MusicEnabledProperty = value;
            }
        }


        public virtual uFrame.MVVM.P<Draterex.SettingViewModel> SoundVolumeProperty
        {
            get
            {
                return _SoundVolumeProperty;
            }
            set
            {
                _SoundVolumeProperty = value;
            }
        }


        public virtual uFrame.MVVM.P<Draterex.SettingViewModel> MusicVolumeProperty
        {
            get
            {
                return _MusicVolumeProperty;
            }
            set
            {
                _MusicVolumeProperty = value;
            }
        }


        public virtual uFrame.MVVM.P<bool> InitializedProperty
        {
            get
            {
                return _InitializedProperty;
            }
            set
            {
                _InitializedProperty = value;
            }
        }

        /// <summary>
        /// Goes through SoundEnabledProperty.Value, so setting it notifies that wrapper's
        /// subscribers and throws before Bind; the other four value properties follow the same
        /// pattern.
        /// </summary>
        public virtual Draterex.SettingViewModel SoundEnabled
        {
            get
            {
                return SoundEnabledProperty.Value;
            }
            set
            {
                SoundEnabledProperty.Value = value;
            }
        }

        public virtual Draterex.SettingViewModel MusicEnabled
        {
            get
            {
                return MusicEnabledProperty.Value;
            }
            set
            {
                MusicEnabledProperty.Value = value;
            }
        }

        public virtual Draterex.SettingViewModel SoundVolume
        {
            get
            {
                return SoundVolumeProperty.Value;
            }
            set
            {
                SoundVolumeProperty.Value = value;
            }
        }

        public virtual Draterex.SettingViewModel MusicVolume
        {
            get
            {
                return MusicVolumeProperty.Value;
            }
            set
            {
                MusicVolumeProperty.Value = value;
            }
        }

        public virtual bool Initialized
        {
            get
            {
                return InitializedProperty.Value;
            }
            set
            {
                InitializedProperty.Value = value;
            }
        }
        
        public virtual Signal<EnableSoundCommand> EnableSound
        {
            get
            {
                return _EnableSound;
            }
            set
            {
                _EnableSound = value;
            }
        }
        
        public virtual Signal<EnableMusicCommand> EnableMusic
        {
            get
            {
                return _EnableMusic;
            }
            set
            {
                _EnableMusic = value;
            }
        }

        /// <summary>
        /// Replaces every signal and wrapper with a new object, so anything subscribed to the
        /// earlier ones stops receiving values if Bind runs again; the names given to the P&lt;&gt;
        /// wrappers match the keys used in Read and Write.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            EnableSound = new Signal<EnableSoundCommand>(this);
            EnableMusic = new Signal<EnableMusicCommand>(this);
            _SoundEnabledProperty = new P<SettingViewModel>(this, "SoundEnabled");
            _MusicEnabledProperty = new P<SettingViewModel>(this, "MusicEnabled");
            _SoundVolumeProperty = new P<SettingViewModel>(this, "SoundVolume");
            _MusicVolumeProperty = new P<SettingViewModel>(this, "MusicVolume");
            _InitializedProperty = new P<bool>(this, "Initialized");
        }

        /// <summary>
        /// Publishes the command with only Argument set, leaving Sender unset, unlike the view's
        /// overload.
        /// </summary>
        public virtual void ExecuteEnableSound(bool argument)
        {
            EnableSound.OnNext(new EnableSoundCommand(){ Argument = argument });
        }

        public virtual void ExecuteEnableMusic(bool argument)
        {
            EnableMusic.OnNext(new EnableMusicCommand(){ Argument = argument });
        }

        /// <summary>
        /// Reads in the same order Write writes; when DeepSerialize is false the four settings are
        /// not read and keep their current values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
		
            base.Read(stream);
		
            if((stream.DeepSerialize))
            {
                SoundEnabled = stream.DeserializeObject<Draterex.SettingViewModel>("SoundEnabled");
            }
		
            if((stream.DeepSerialize))
            {
                MusicEnabled = stream.DeserializeObject<Draterex.SettingViewModel>("MusicEnabled");
            }
		
            if((stream.DeepSerialize))
            {
                SoundVolume = stream.DeserializeObject<Draterex.SettingViewModel>("SoundVolume");
            }
		
            if((stream.DeepSerialize))
            {
                MusicVolume = stream.DeserializeObject<Draterex.SettingViewModel>("MusicVolume");
            }
		// Read outside the DeepSerialize checks, so even a shallow stream restores Initialized.
		Initialized = stream.DeserializeBool("Initialized");

        }

        /// <summary>
        /// Mirrors Read: nested settings are written only on deep serialization, while Initialized
        /// is always written.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
		
            base.Write(stream);
		
            if((stream.DeepSerialize))
            {
                stream.SerializeObject("SoundEnabled", SoundEnabled);
            }
		
            if((stream.DeepSerialize))
            {
                stream.SerializeObject("MusicEnabled", MusicEnabled);
            }
		
            if((stream.DeepSerialize))
            {
                stream.SerializeObject("SoundVolume", SoundVolume);
            }
		
            if((stream.DeepSerialize))
            {
                stream.SerializeObject("MusicVolume", MusicVolume);
            }
		stream.SerializeBool("Initialized", Initialized);

        }

        /// <summary>
        /// Registers both commands by name with bool as the parameter type, matching the Argument
        /// that the Execute methods put on each command.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("EnableSound", EnableSound) {ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("EnableMusic", EnableMusic) {ParameterType = typeof(bool)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The four setting properties pass true as the first flag and Initialized passes
            // false; the other three flags are false for all five.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_SoundEnabledProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_MusicEnabledProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_SoundVolumeProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_MusicVolumeProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_InitializedProperty, false, false, false, false));
        }
    }
}
