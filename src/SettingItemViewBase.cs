#pragma warning disable 0108
namespace Draterex
{
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using System;
    
    
    /// <summary>
    /// Base view for one setting entry. A single entry carries a string, number and bool value side
    /// by side, with SettingType on the view model selecting which one applies. Every field is
    /// bound to an overridable change callback.
    /// </summary>
    public class SettingItemViewBase : ViewBase
    {
        /// <summary>
        /// The name of this view models type
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of the view model for this view, this type will be instantiated
        /// when the view is enabed
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(SettingItemViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public SettingItemViewModel SettingItem
        {
            get
            {
                // Direct cast: this throws if the view model is not a SettingItemViewModel and
                // returns null before initialization.
                return ((SettingItemViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// This method populates the viewmodels properties with the values entered
        /// in the editor (designer)
        /// </summary>
        /// <param name="model">The vie wmodel</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            SettingItemViewModel concreteModel = ((SettingItemViewModel)(model));
            // All seven inspector values are written after base initialization, so they override
            // any defaults the view model had. This includes SettingState and Initiated, which
            // start exactly as saved in the scene.
            concreteModel.SettingID = this._SettingID;
            concreteModel.SettingType = this._SettingType;
            concreteModel.SettingState = this._SettingState;
            concreteModel.Initiated = this._Initiated;
            concreteModel.NumberValue = this._NumberValue;
            // An unset string field can arrive as null or empty. StringValueChanged overrides
            // should handle both.
            concreteModel.StringValue = this._StringValue;
            concreteModel.BoolValue = this._BoolValue;
        }
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public string _SettingID;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public Draterex.SettingType _SettingType;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public Draterex.SettingItemState _SettingState;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _Initiated;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public float _NumberValue;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public string _StringValue;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.Attributes.UFGroup("View Model Properties")]
        public bool _BoolValue;
        
        /// <summary>
        /// Each OnlyWhenChanged flag keeps its old lower-case serialized name through
        /// FormerlySerializedAs. Dropping the attribute resets saved values to false.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_SettingStateonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("SettingState")]
        protected bool _SettingStateOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("Initiated")]
        [UnityEngine.Serialization.FormerlySerializedAs("_InitiatedonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        protected bool _InitiatedOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAs("_BoolValueonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("BoolValue")]
        protected bool _BoolValueOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAs("_StringValueonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFGroup("StringValue")]
        protected bool _StringValueOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_NumberValueonlyWhenChanged")]
        [uFrame.Attributes.UFGroup("NumberValue")]
        [UnityEngine.HideInInspector()]
        protected bool _NumberValueOnlyWhenChanged;
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            // Bindings read SettingItem, so they must follow base.Bind, which resolves the view
            // model.
            base.Bind();
            if (_BindSettingState)
            {
                // With the OnlyWhenChanged flag false, as serialized by default, each callback
                // also receives the current value right after binding, not only later changes.
                ViewBindings.BindProperty<Draterex.SettingItemState>(this, SettingItem.@SettingStateProperty, SettingStateChanged, _SettingStateOnlyWhenChanged);
            }
            if (_BindInitiated)
            {
                ViewBindings.BindProperty<System.Boolean>(this, SettingItem.@InitiatedProperty, InitiatedChanged, _InitiatedOnlyWhenChanged);
            }
            if (_BindBoolValue)
            {
                ViewBindings.BindProperty<System.Boolean>(this, SettingItem.@BoolValueProperty, BoolValueChanged, _BoolValueOnlyWhenChanged);
            }
            if (_BindStringValue)
            {
                ViewBindings.BindProperty<System.String>(this, SettingItem.@StringValueProperty, StringValueChanged, _StringValueOnlyWhenChanged);
            }
            if (_BindNumberValue)
            {
                // Each value type gets its own binding and flag, so a derived view can listen only
                // to the value type its SettingType uses by clearing the others' _Bind toggles.
                ViewBindings.BindProperty<System.Single>(this, SettingItem.@NumberValueProperty, NumberValueChanged, _NumberValueOnlyWhenChanged);
            }
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("SettingState")]
        public bool _BindSettingState = true;
        
        /// <summary>
        /// Called when the value of SettingState changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void SettingStateChanged(Draterex.SettingItemState arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("Initiated")]
        public bool _BindInitiated = true;
        
        /// <summary>
        /// Called when the value of Initiated changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void InitiatedChanged(bool arg1)
        {
        }
        
        [uFrame.Attributes.UFToggleGroup("BoolValue")]
        [UnityEngine.HideInInspector()]
        public bool _BindBoolValue = true;
        
        /// <summary>
        /// Called when the value of BoolValue changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void BoolValueChanged(bool arg1)
        {
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("StringValue")]
        public bool _BindStringValue = true;
        
        /// <summary>
        /// Called when the value of StringValue changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void StringValueChanged(string arg1)
        {
        }
        
        [uFrame.Attributes.UFToggleGroup("NumberValue")]
        [UnityEngine.HideInInspector()]
        public bool _BindNumberValue = true;
        
        /// <summary>
        /// Called when the value of NumberValue changes
        /// </summary>
        /// <param name="obj"></param>
        public virtual void NumberValueChanged(float arg1)
        {
        }
        
        /// <summary>
        /// Executes the LoadValue command with no argument
        /// </summary>
        public virtual void ExecuteLoadValue()
        {
            // LoadValue takes no argument. The setting is identified by the view model that is
            // sent, which carries SettingID.
            SettingItem.LoadValue.OnNext(new LoadValueCommand()
            {
                Sender = SettingItem
            });
        }
        
        /// <summary>
        /// Executes the ChangeStringValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeStringValue(ChangeStringValueCommand command)
        {
            // Any Sender set by the caller is replaced with this view's model.
            command.Sender = this.SettingItem;
            SettingItem.ChangeStringValue.OnNext(command);
        }
        
        /// <summary>
        /// Executes the ChangeNumberValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeNumberValue(ChangeNumberValueCommand command)
        {
            command.Sender = this.SettingItem;
            SettingItem.ChangeNumberValue.OnNext(command);
        }
        
        /// <summary>
        /// Executes the ChangeBoolValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeBoolValue(ChangeBoolValueCommand command)
        {
            command.Sender = this.SettingItem;
            SettingItem.ChangeBoolValue.OnNext(command);
        }
        
        /// <summary>
        /// Executes the LoadValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteLoadValue(LoadValueCommand command)
        {
            command.Sender = this.SettingItem;
            SettingItem.LoadValue.OnNext(command);
        }
        
        /// <summary>
        /// Executes the ChangeStringValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeStringValue(string arg)
        {
            // Convenience overload: wraps the raw value in a new command with this view's model as
            // Sender. A null string is passed through unchanged.
            SettingItem.ChangeStringValue.OnNext(new ChangeStringValueCommand()
            {
                Sender = SettingItem, 
                Argument = arg
            });
        }
        
        /// <summary>
        /// Executes the ChangeNumberValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeNumberValue(float arg)
        {
            // The float goes out as given. No range or NaN check happens here.
            SettingItem.ChangeNumberValue.OnNext(new ChangeNumberValueCommand()
            {
                Sender = SettingItem, 
                Argument = arg
            });
        }
        
        /// <summary>
        /// Executes the ChangeBoolValue command with a given command argument
        /// </summary>
        /// <param name="command">The command</param>
        public virtual void ExecuteChangeBoolValue(bool arg)
        {
            SettingItem.ChangeBoolValue.OnNext(new ChangeBoolValueCommand()
            {
                Sender = SettingItem, 
                Argument = arg
            });
        }
    }
}
#pragma warning restore 0108
