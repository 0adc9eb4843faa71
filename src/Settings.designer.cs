namespace Draterex
{
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Audio;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Building;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Interaction;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Mapping;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Round;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Ships;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.Weapons;
    using Assets.Plugins.UFrame.Project_Draterex.Common.Models.World;
    using Assets.Plugins.UFrame.Project_Draterex.Core.Extentions;
    using Assets.Plugins.UFrame.Project_Draterex.Core.Voxels;
    using Draterex;
    using Invert.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using uFrame.Attributes;
    using uFrame.Graphs;
    using uFrame.IOC;
    using uFrame.Json;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Collections;
    using uFrame.MVVM.Views;
    using uFrame.Serialization;
    
    
    /// <summary>
    /// Registers the setting and audio-settings view-model managers and controllers with the
    /// container. Each controller is created lazily on first read, so Load always registers an
    /// instance even when nothing was injected.
    /// </summary>
    public class SettingsSystemLoaderBase : uFrame.Kernel.SystemLoader
    {
        
        private AudioSettingsViewModel _AudioSettings;
        
        private SettingController _SettingController;
        
        private AudioSettingsController _AudioSettingsController;
        
        /// <summary>
        /// The setter ignores the value, so an injected AudioSettings never replaces the lazily
        /// created instance. The getter always yields the view model created under the
        /// "AudioSettings" identifier.
        /// </summary>
        [uFrame.IOC.Inject("AudioSettings")]
        public virtual AudioSettingsViewModel AudioSettings
        {
            get
            {
                if ((this._AudioSettings == null))
                {
                    // Created once and cached; later reads return the same instance, which is what
                    // Load registers under "AudioSettings".
                    this._AudioSettings = this.CreateViewModel<AudioSettingsViewModel>("AudioSettings");
                }
                return this._AudioSettings;
            }
            set
            {
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual SettingController SettingController
        {
            get
            {
                if ((this._SettingController == null))
                {
                    // Built through the container so its own dependencies are injected. An
                    // injected value assigned through the setter takes precedence because the null
                    // check then skips creation.
                    this._SettingController = (this.Container.CreateInstance(typeof(SettingController), new object[0]) as SettingController);
                }
                return this._SettingController;
            }
            set
            {
                this._SettingController = value;
            }
        }
        
        [uFrame.IOC.Inject()]
        public virtual AudioSettingsController AudioSettingsController
        {
            get
            {
                if ((this._AudioSettingsController == null))
                {
                    this._AudioSettingsController = (this.Container.CreateInstance(typeof(AudioSettingsController), new object[0]) as AudioSettingsController);
                }
                return this._AudioSettingsController;
            }
            set
            {
                this._AudioSettingsController = value;
            }
        }
        
        /// <summary>
        /// Managers are registered before controllers and the shared AudioSettings instance last.
        /// Reading AudioSettings here creates it if nothing created it earlier.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<SettingViewModel>(new ViewModelManager<SettingViewModel>());
            this.Container.RegisterController<SettingController>(this.SettingController);
            this.Container.RegisterViewModelManager<AudioSettingsViewModel>(new ViewModelManager<AudioSettingsViewModel>());
            this.Container.RegisterController<AudioSettingsController>(this.AudioSettingsController);
            this.Container.RegisterViewModel<AudioSettingsViewModel>(this.AudioSettings, "AudioSettings");
        }
    }
    
    public class SettingsSystemLoader : SettingsSystemLoaderBase
    {
        
        public override void Load()
        {
            base.Load();
        }
    }
    
    /// <summary>
    /// A single setting whose value lives in one of three slots (bool, number, text), chosen by
    /// Type. SettingID identifies which setting it is. Refresh and save are exposed as signals for
    /// a controller to handle.
    /// </summary>
    public class SettingViewModelBase : ViewModel
    {
        
        private P<bool> _BoolValueProperty;
        
        private P<float> _NumberValueProperty;
        
        private P<string> _StringValueProperty;
        
        private P<SettingType> _TypeProperty;
        
        private P<string> _SettingIDProperty;
        
        private Signal<RefreshValueCommand> _RefreshValue;
        
        private Signal<SaveValueCommand> _SaveValue;
        
        public SettingViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> BoolValueProperty
        {
            get
            {
                return this._BoolValueProperty;
            }
            set
            {
                this._BoolValueProperty = value;
            }
        }
        
        public virtual P<float> NumberValueProperty
        {
            get
            {
                return this._NumberValueProperty;
            }
            set
            {
                this._NumberValueProperty = value;
            }
        }
        
        public virtual P<string> StringValueProperty
        {
            get
            {
                return this._StringValueProperty;
            }
            set
            {
                this._StringValueProperty = value;
            }
        }
        
        public virtual P<SettingType> TypeProperty
        {
            get
            {
                return this._TypeProperty;
            }
            set
            {
                this._TypeProperty = value;
            }
        }
        
        public virtual P<string> SettingIDProperty
        {
            get
            {
                return this._SettingIDProperty;
            }
            set
            {
                this._SettingIDProperty = value;
            }
        }
        
        /// <summary>
        /// These wrappers read through the P&lt;&gt; fields, which exist only after Bind has run.
        /// Using them earlier throws a null reference.
        /// </summary>
        public virtual bool BoolValue
        {
            get
            {
                return this.BoolValueProperty.Value;
            }
            set
            {
                this.BoolValueProperty.Value = value;
            }
        }
        
        public virtual float NumberValue
        {
            get
            {
                return this.NumberValueProperty.Value;
            }
            set
            {
                this.NumberValueProperty.Value = value;
            }
        }
        
        public virtual string StringValue
        {
            get
            {
                return this.StringValueProperty.Value;
            }
            set
            {
                this.StringValueProperty.Value = value;
            }
        }
        
        public virtual SettingType Type
        {
            get
            {
                return this.TypeProperty.Value;
            }
            set
            {
                this.TypeProperty.Value = value;
            }
        }
        
        public virtual string SettingID
        {
            get
            {
                return this.SettingIDProperty.Value;
            }
            set
            {
                this.SettingIDProperty.Value = value;
            }
        }
        
        public virtual Signal<RefreshValueCommand> RefreshValue
        {
            get
            {
                return this._RefreshValue;
            }
            set
            {
                this._RefreshValue = value;
            }
        }
        
        public virtual Signal<SaveValueCommand> SaveValue
        {
            get
            {
                return this._SaveValue;
            }
            set
            {
                this._SaveValue = value;
            }
        }
        
        /// <summary>
        /// Every signal and property is allocated here rather than in the constructor. Read, Write,
        /// FillCommands and FillProperties all depend on Bind having already run.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.RefreshValue = new Signal<RefreshValueCommand>(this);
            this.SaveValue = new Signal<SaveValueCommand>(this);
            this._BoolValueProperty = new P<bool>(this, "BoolValue");
            this._NumberValueProperty = new P<float>(this, "NumberValue");
            this._StringValueProperty = new P<string>(this, "StringValue");
            this._TypeProperty = new P<SettingType>(this, "Type");
            this._SettingIDProperty = new P<string>(this, "SettingID");
        }
        
        /// <summary>
        /// Publishes a command with no Sender set. The view's overloads set Sender to the view
        /// model before publishing.
        /// </summary>
        public virtual void ExecuteRefreshValue()
        {
            this.RefreshValue.OnNext(new RefreshValueCommand());
        }
        
        public virtual void ExecuteSaveValue()
        {
            this.SaveValue.OnNext(new SaveValueCommand());
        }
        
        /// <summary>
        /// Only BoolValue, NumberValue and Type are restored. StringValue and SettingID are not
        /// part of the stream and keep whatever value they had before Read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.BoolValue = stream.DeserializeBool("BoolValue");
            this.NumberValue = stream.DeserializeFloat("NumberValue");
            // Type is stored as its integer value, so reordering or renumbering SettingType
            // members changes how saved data is read back.
            this.Type = ((SettingType)(stream.DeserializeInt("Type")));
        }
        
        /// <summary>
        /// Must stay in step with Read: the same keys and the same three fields, with Type written
        /// as an int.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("BoolValue", this.BoolValue);
            stream.SerializeFloat("NumberValue", this.NumberValue);
            stream.SerializeInt("Type", ((int)(this.Type)));
        }
        
        /// <summary>
        /// Both commands take no parameter, so ParameterType is void.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("RefreshValue", this.RefreshValue) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SaveValue", this.SaveValue) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_BoolValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NumberValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StringValueProperty, false, false, false, false));
            // Type is registered with a different third flag from the other properties. Keep the
            // flag order consistent with the ViewModelPropertyInfo constructor when editing.
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_SettingIDProperty, false, false, false, false));
        }
    }
    
    public class SettingViewModel : SettingViewModelBase
    {
        
        public SettingViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    public class AudioSettingsViewModel : AudioSettingsViewModelBase
    {
        
        public AudioSettingsViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    /// <summary>
    /// Base view for a setting. The hidden serialized fields hold inspector defaults that are
    /// copied into the view model when it is initialized.
    /// </summary>
    public class SettingViewBase : ViewBase
    {
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _BoolValue;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public float _NumberValue;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _StringValue;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public SettingType _Type;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _SettingID;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(SettingViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject without a check. This is null before a view model is attached, so
        /// the Execute methods must not run until then.
        /// </summary>
        public SettingViewModel Setting
        {
            get
            {
                return ((SettingViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Copies all five inspector values into the view model, including StringValue and
        /// SettingID, which serialization does not restore.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            SettingViewModel viewModel = ((SettingViewModel)(model));
            viewModel.BoolValue = this._BoolValue;
            viewModel.NumberValue = this._NumberValue;
            viewModel.StringValue = this._StringValue;
            viewModel.Type = this._Type;
            viewModel.SettingID = this._SettingID;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        public virtual void ExecuteRefreshValue()
        {
            RefreshValueCommand command = new RefreshValueCommand();
            command.Sender = this.Setting;
            this.Setting.RefreshValue.OnNext(command);
        }
        
        public virtual void ExecuteSaveValue()
        {
            SaveValueCommand command = new SaveValueCommand();
            command.Sender = this.Setting;
            this.Setting.SaveValue.OnNext(command);
        }
        
        /// <summary>
        /// Overwrites any Sender already on the passed command with this view's view model before
        /// publishing it.
        /// </summary>
        public virtual void ExecuteRefreshValue(RefreshValueCommand command)
        {
            command.Sender = this.Setting;
            this.Setting.RefreshValue.OnNext(command);
        }
        
        public virtual void ExecuteSaveValue(SaveValueCommand command)
        {
            command.Sender = this.Setting;
            this.Setting.SaveValue.OnNext(command);
        }
    }
    
    /// <summary>
    /// Toggle view for a boolean setting. It repeats the inspector defaults and command helpers of
    /// SettingViewBase but derives from ViewBase directly, so changes to one need mirroring in the
    /// other.
    /// </summary>
    public class SettingToggleBase : ViewBase
    {
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _BoolValue;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public float _NumberValue;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public string _StringValue;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public SettingType _Type;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public string _SettingID;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name when scenes and prefabs
        /// are loaded.
        /// </summary>
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_BoolValueonlyWhenChanged")]
        [UFGroup("BoolValue")]
        protected bool _BoolValueOnlyWhenChanged;
        
        /// <summary>
        /// Defaults to true, so the toggle binds to BoolValue unless it is switched off in the
        /// inspector.
        /// </summary>
        [UFToggleGroup("BoolValue")]
        [HideInInspector()]
        public bool _BindBoolValue = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(SettingViewModel);
            }
        }
        
        public SettingViewModel Setting
        {
            get
            {
                return ((SettingViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            SettingViewModel viewModel = ((SettingViewModel)(model));
            viewModel.BoolValue = this._BoolValue;
            viewModel.NumberValue = this._NumberValue;
            viewModel.StringValue = this._StringValue;
            viewModel.Type = this._Type;
            viewModel.SettingID = this._SettingID;
        }
        
        /// <summary>
        /// Binds only when _BindBoolValue is set. When _BoolValueOnlyWhenChanged is true,
        /// BoolValueChanged fires only when the value actually changes.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindBoolValue)
            {
                this.BindProperty(this.Setting.BoolValueProperty, BoolValueChanged, _BoolValueOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook; subclasses override it to reflect the bound value in the interface.
        /// </summary>
        public virtual void BoolValueChanged(bool arg1)
        {
        }
        
        public virtual void ExecuteRefreshValue()
        {
            RefreshValueCommand command = new RefreshValueCommand();
            command.Sender = this.Setting;
            this.Setting.RefreshValue.OnNext(command);
        }
        
        public virtual void ExecuteSaveValue()
        {
            SaveValueCommand command = new SaveValueCommand();
            command.Sender = this.Setting;
            this.Setting.SaveValue.OnNext(command);
        }
        
        public virtual void ExecuteRefreshValue(RefreshValueCommand command)
        {
            command.Sender = this.Setting;
            this.Setting.RefreshValue.OnNext(command);
        }
        
        public virtual void ExecuteSaveValue(SaveValueCommand command)
        {
            command.Sender = this.Setting;
            this.Setting.SaveValue.OnNext(command);
        }
    }
    
    /// <summary>
    /// Concrete setting view. The Dropdown reference is assigned in the inspector.
    /// </summary>
    public class SettingView : SettingViewBase
    {
        
        public Dropdown dropdown;
    }
}
