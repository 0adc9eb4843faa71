/*
 * A uFrame view model for one setting entry: an ID, a SettingType and a SettingItemState enum, an
 * Initiated flag, and three value slots for a number, a string and a bool. It also has commands to
 * change each slot and to load a value. Bind builds the four signals and seven observable
 * properties; every value accessor reads or writes through its P, so Bind has to run first. The
 * Execute methods wrap their argument in a command and publish it on the matching signal. Read and
 * Write persist all seven properties, storing the two enums as ints, while FillCommands and
 * FillProperties register the members with their parameter and property kinds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UniRx;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using Draterex;

namespace Draterex
{
    public class SettingItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Every backing field below stays null until Bind; the property pairs then expose each P
        /// and its Value.
        /// </summary>
        private P<string> _SettingIDProperty;
        
        private P<SettingType> _SettingTypeProperty;
        
        private P<SettingItemState> _SettingStateProperty;
        
        private P<System.Boolean> _InitiatedProperty;
        
        /// <summary>
        /// The number, string and bool slots exist on every item, and all three are serialized,
        /// whatever SettingType holds.
        /// </summary>
        private P<System.Single> _NumberValueProperty;
        
        private P<string> _StringValueProperty;
        
        private P<System.Boolean> _BoolValueProperty;
        private Signal<ChangeStringValueCommand> _ChangeStringValue;        
        private Signal<ChangeNumberValueCommand> _ChangeNumberValue;        
        private Signal<ChangeBoolValueCommand> _ChangeBoolValue;        
        private Signal<LoadValueCommand> _LoadValue;        
        public SettingItemViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
        
        public virtual P<string> SettingIDProperty
        {
            get
            {
                return _SettingIDProperty;
            }
            set
            {
                _SettingIDProperty = value;
            }
        }
        
        public virtual P<SettingType> SettingTypeProperty
        {
            get
            {
                return _SettingTypeProperty;
            }
            set
            {
                _SettingTypeProperty = value;
            }
        }
        
        public virtual P<SettingItemState> SettingStateProperty
        {
            get
            {
                return _SettingStateProperty;
            }
            set
            {
                _SettingStateProperty = value;
            }
        }
        
        public virtual P<System.Boolean> InitiatedProperty
        {
            get
            {
                return _InitiatedProperty;
            }
            set
            {
                _InitiatedProperty = value;
            }
        }
        
        public virtual P<System.Single> NumberValueProperty
        {
            get
            {
                return _NumberValueProperty;
            }
            set
            {
                _NumberValueProperty = value;
            }
        }
        
        public virtual P<string> StringValueProperty
        {
            get
            {
                return _StringValueProperty;
            }
            set
            {
                _StringValueProperty = value;
            }
        }
        
        public virtual P<System.Boolean> BoolValueProperty
        {
            get
            {
                return _BoolValueProperty;
            }
            set
            {
                _BoolValueProperty = value;
            }
        }
        
        /// <summary>
        /// Each value accessor from here on dereferences its P, so calling one before Bind throws a
        /// NullReferenceException.
        /// </summary>
        public virtual string SettingID
        {
            get
            {
                return SettingIDProperty.Value;
            }
            set
            {
                SettingIDProperty.Value = value;
            }
        }
        
        public virtual SettingType SettingType
        {
            get
            {
                return SettingTypeProperty.Value;
            }
            set
            {
                SettingTypeProperty.Value = value;
            }
        }
        
        public virtual SettingItemState SettingState
        {
            get
            {
                return SettingStateProperty.Value;
            }
            set
            {
                SettingStateProperty.Value = value;
            }
        }
        
        public virtual System.Boolean Initiated
        {
            get
            {
                return InitiatedProperty.Value;
            }
            set
            {
                InitiatedProperty.Value = value;
            }
        }
        
        public virtual System.Single NumberValue
        {
            get
            {
                return NumberValueProperty.Value;
            }
            set
            {
                NumberValueProperty.Value = value;
            }
        }
        
        public virtual string StringValue
        {
            get
            {
                return StringValueProperty.Value;
            }
            set
            {
                StringValueProperty.Value = value;
            }
        }
        
        public virtual System.Boolean BoolValue
        {
            get
            {
                return BoolValueProperty.Value;
            }
            set
            {
                BoolValueProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The signal properties have public setters; assigning one replaces the signal that the
        /// matching Execute method publishes to.
        /// </summary>
        public virtual Signal<ChangeStringValueCommand> ChangeStringValue
        {
            get
            {
                return _ChangeStringValue;
            }
            set
            {
                _ChangeStringValue = value;
            }
        }
        
        public virtual Signal<ChangeNumberValueCommand> ChangeNumberValue
        {
            get
            {
                return _ChangeNumberValue;
            }
            set
            {
                _ChangeNumberValue = value;
            }
        }
        
        public virtual Signal<ChangeBoolValueCommand> ChangeBoolValue
        {
            get
            {
                return _ChangeBoolValue;
            }
            set
            {
                _ChangeBoolValue = value;
            }
        }
        
        public virtual Signal<LoadValueCommand> LoadValue
        {
            get
            {
                return _LoadValue;
            }
            set
            {
                _LoadValue = value;
            }
        }
        /// <summary>
        /// Signals are created first, then the properties; each P gets the same name that Read and
        /// Write later use as its serializer key.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            ChangeStringValue = new Signal<ChangeStringValueCommand>(this);
            ChangeNumberValue = new Signal<ChangeNumberValueCommand>(this);
            ChangeBoolValue = new Signal<ChangeBoolValueCommand>(this);
            LoadValue = new Signal<LoadValueCommand>(this);
            _SettingIDProperty = new P<string>(this, "SettingID");
            _SettingTypeProperty = new P<SettingType>(this, "SettingType");
            _SettingStateProperty = new P<SettingItemState>(this, "SettingState");
            _InitiatedProperty = new P<System.Boolean>(this, "Initiated");
            _NumberValueProperty = new P<System.Single>(this, "NumberValue");
            _StringValueProperty = new P<string>(this, "StringValue");
            _BoolValueProperty = new P<System.Boolean>(this, "BoolValue");
        }
        
        public virtual void ExecuteChangeStringValue(string argument)
        {
            // Only Argument is set on the new command; no Sender is assigned here.
            ChangeStringValue.OnNext(new ChangeStringValueCommand()
            {
                Argument = argument,
            }
            );
        }
        
        public virtual void ExecuteChangeNumberValue(float argument)
        {
            ChangeNumberValue.OnNext(new ChangeNumberValueCommand()
            {
                Argument = argument,
            }
            );
        }
        
        public virtual void ExecuteChangeBoolValue(bool argument)
        {
            ChangeBoolValue.OnNext(new ChangeBoolValueCommand()
            {
                Argument = argument,
            }
            );
        }
        
        /// <summary>
        /// LoadValue carries no argument, which is why FillCommands registers it with ParameterType
        /// void.
        /// </summary>
        public virtual void ExecuteLoadValue()
        {
            LoadValue.OnNext(new LoadValueCommand());
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            SettingID = stream.DeserializeString("SettingID");
            // Enums travel as ints: Write stores (int)SettingType and Read casts the int back, so
            // a stored 2 comes back as (SettingType)2. The cast does not check that such a member
            // exists, so renumbering enum members changes what previously stored data maps to.
            SettingType = ((SettingType)(stream.DeserializeInt("SettingType")));
            SettingState = ((SettingItemState)(stream.DeserializeInt("SettingState")));
            // Key names and order here mirror Write; renaming a key in only one of the two methods
            // breaks the round trip for that property.
            Initiated = stream.DeserializeBool("Initiated");
            NumberValue = stream.DeserializeFloat("NumberValue");
            StringValue = stream.DeserializeString("StringValue");
            BoolValue = stream.DeserializeBool("BoolValue");
        }
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("SettingID", SettingID);
            stream.SerializeInt("SettingType", ((int)(SettingType)));
            stream.SerializeInt("SettingState", ((int)(SettingState)));
            stream.SerializeBool("Initiated", Initiated);
            stream.SerializeFloat("NumberValue", NumberValue);
            stream.SerializeString("StringValue", StringValue);
            stream.SerializeBool("BoolValue", BoolValue);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Each ParameterType matches the argument type its Execute method takes: string,
            // float, bool, and void for LoadValue.
            list.Add(new ViewModelCommandInfo("ChangeStringValue", ChangeStringValue){
                    ParameterType=typeof(string)
                }
            );
            list.Add(new ViewModelCommandInfo("ChangeNumberValue", ChangeNumberValue){
                    ParameterType=typeof(float)
                }
            );
            list.Add(new ViewModelCommandInfo("ChangeBoolValue", ChangeBoolValue){
                    ParameterType=typeof(bool)
                }
            );
            list.Add(new ViewModelCommandInfo("LoadValue", LoadValue){
                    ParameterType=typeof(void)
                }
            );
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SettingIDProperty, false, false, false, false));
            // The third flag is true only for the two enum-typed properties, the same two that are
            // serialized as ints; every other property here keeps all four flags false.
            list.Add(new ViewModelPropertyInfo(_SettingTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_SettingStateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_InitiatedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NumberValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StringValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BoolValueProperty, false, false, false, false));
        }
    }
    public class SettingItemViewModel : SettingItemViewModelBase
    {
        /// <summary>
        /// Concrete type that adds nothing beyond forwarding the aggregator to the base
        /// constructor.
        /// </summary>
        public SettingItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
