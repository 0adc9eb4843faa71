/*
 * Holds one input's observable state: its current Value, whether it is Active, its InputType,
 * name, Unity axis name and any UI buttons, plus the activate and deactivate signals. Bind must
 * run before any property is read or written, because it creates every P<T> wrapper, the Buttons
 * collection and both signals, and the plain properties only forward to those wrappers. Read and
 * Write handle the scalar fields under matching keys and include Buttons only for deep
 * serialization. FillCommands and FillProperties describe these members to the framework.
 */
using System;
using System.Collections.Generic;
using uFrame;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Serialization.Surrogates;
using uFrame.MVVM;
using uFrame.Attributes;
namespace Draterex
{
    public class InputViewModelBase : ViewModel
    {
        
        /// <summary>
        /// These backing wrappers stay null until Bind creates them, so the forwarding properties
        /// below throw NullReferenceException before that.
        /// </summary>
        private P<float> _ValueProperty;
        
        private P<bool> _ActiveProperty;
        
        private P<InputType> _TypeProperty;

        private P<string> _InputNameProperty;
        
        private P<string> _AxisNameProperty;
        
        private ModelCollection<InputButtonViewModel> _Buttons;
        
        private Signal<ActivateInputCommand> _ActivateInput;
        
        private Signal<DeactivateInputCommand> _DeactivateInput;
        
        public InputViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// The setter replaces the whole wrapper, so anything bound to the old wrapper no longer
        /// sees changes made through Value.
        /// </summary>
        public virtual P<float> ValueProperty
        {
            get
            {
                return this._ValueProperty;
            }
            set
            {
                this._ValueProperty = value;
            }
        }
        public virtual P<bool> ActiveProperty
        {
            get
            {
                return this._ActiveProperty;
            }
            set
            {
                this._ActiveProperty = value;
            }
        }
        public virtual P<InputType> TypeProperty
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
        public virtual P<string> InputNameProperty
        {
            get
            {
                return this._InputNameProperty;
            }
            set
            {
                this._InputNameProperty = value;
            }
        }
        public virtual P<string> AxisNameProperty
        {
            get
            {
                return this._AxisNameProperty;
            }
            set
            {
                this._AxisNameProperty = value;
            }
        }
        /// <summary>
        /// Reads and writes go through ValueProperty.Value, so observers of the wrapper see changes
        /// made here.
        /// </summary>
        public virtual float Value
        {
            get
            {
                return this.ValueProperty.Value;
            }
            set
            {
                this.ValueProperty.Value = value;
            }
        }
        public virtual bool Active
        {
            get
            {
                return this.ActiveProperty.Value;
            }
            set
            {
                this.ActiveProperty.Value = value;
            }
        }
        public virtual InputType Type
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
        public virtual string InputName
        {
            get
            {
                return this.InputNameProperty.Value;
            }
            set
            {
                this.InputNameProperty.Value = value;
            }
        }
        public virtual string AxisName
        {
            get
            {
                return this.AxisNameProperty.Value;
            }
            set
            {
                this.AxisNameProperty.Value = value;
            }
        }
        public virtual ModelCollection<InputButtonViewModel> Buttons
        {
            get
            {
                return this._Buttons;
            }
            set
            {
                this._Buttons = value;
            }
        }
        public virtual Signal<ActivateInputCommand> ActivateInput
        {
            get
            {
                return this._ActivateInput;
            }
            set
            {
                this._ActivateInput = value;
            }
        }
        public virtual Signal<DeactivateInputCommand> DeactivateInput
        {
            get
            {
                return this._DeactivateInput;
            }
            set
            {
                this._DeactivateInput = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Both signals are created with this view model as their owner; ExecuteActivateInput
            // and ExecuteDeactivateInput send commands without setting Sender themselves.
            ActivateInput = new Signal<ActivateInputCommand>(this);
            DeactivateInput = new Signal<DeactivateInputCommand>(this);
            // Each property name string matches the key that Read and Write use for it.
            this._ValueProperty = new P<float>(this, "Value");
            this._ActiveProperty = new P<bool>(this, "Active");
            this._TypeProperty = new P<InputType>(this, "Type");
            this._InputNameProperty = new P<string>(this, "InputName");
            this._AxisNameProperty = new P<string>(this, "AxisName");
            this._Buttons = new ModelCollection<InputButtonViewModel>(this, "Buttons");
        }
        public virtual void ExecuteActivateInput()
        {
            // Emits a command with no fields set; InputService calls this when Value turns
            // non-zero while Active is still false.
            ActivateInput.OnNext(new ActivateInputCommand());
        }
        public virtual void ExecuteDeactivateInput()
        {
            DeactivateInput.OnNext(new DeactivateInputCommand());
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Reads the same keys Write emits; InputType travels as its int value, so renumbering
            // the enum changes what stored numbers mean.
            Value = stream.DeserializeFloat("Value");
            Active = stream.DeserializeBool("Active");
            Type = ((InputType)(stream.DeserializeInt("Type")));
            InputName = stream.DeserializeString("InputName");
            AxisName = stream.DeserializeString("AxisName");
            // Buttons are restored only from deep streams, and Clear comes first so that a
            // repeated Read does not append duplicates to the existing buttons.
            if (stream.DeepSerialize)
            {
                this.Buttons.Clear();
                this.Buttons.AddRange(stream.DeserializeObjectArray<InputButtonViewModel>("Buttons"));
            }
        }
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("Value", Value);
            stream.SerializeBool("Active", Active);
            // Stored as an int for the cast in Read; a number with no matching member still casts
            // back without error.
            stream.SerializeInt("Type", ((int)(Type)));
            stream.SerializeString("InputName", InputName);
            stream.SerializeString("AxisName", AxisName);
            if (stream.DeepSerialize)
            {
                // Shallow writes leave Buttons out entirely, which matches the DeepSerialize check
                // in Read.
                stream.SerializeArray<InputButtonViewModel>("Buttons", Buttons);
            }
        }
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are listed with ParameterType void because they take no argument.
            list.Add(new ViewModelCommandInfo("ActivateInput", ActivateInput) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("DeactivateInput", DeactivateInput) { ParameterType = typeof(void) });
        }
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Buttons is the only entry with the first two flags set, and Type is the only one
            // with the third.
            list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_InputNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AxisNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Buttons, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete view model created by the input controller and by InputService; it adds nothing
    /// beyond the base constructor.
    /// </summary>
    public class InputViewModel : InputViewModelBase
    {
        
        public InputViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
