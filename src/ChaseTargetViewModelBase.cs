/*
 * Holds the chase-target values Invulnerable, Owner, Targeted and InvulnerableTime in P<T> fields,
 * plus the DisableTarget and SetAsTarget command signals, on top of WorldObjectViewModel. Bind
 * creates all of them after the base Bind runs. Execute methods push commands through the signals,
 * Read and Write move three of the four values through the stream, and the Fill methods register
 * commands and fields after the base entries.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Components;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

namespace Draterex {
    public class ChaseTargetViewModelBase : WorldObjectViewModel {
        
        /// <summary>
        /// These fields and the signals below are null until Bind runs, so the plain accessors and
        /// Execute methods throw if used before it.
        /// </summary>
        private P<bool> _InvulnerableProperty;
        
        private P<string> _OwnerProperty;
        
        private P<bool> _TargetedProperty;
        
        private P<float> _InvulnerableTimeProperty;
        
        private Signal<DisableTargetCommand> _DisableTarget;
        
        private Signal<SetAsTargetCommand> _SetAsTarget;
        
        public ChaseTargetViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<bool> InvulnerableProperty {
            get {
                return _InvulnerableProperty;
            }
            set {
                _InvulnerableProperty = value;
            }
        }
        
        public virtual P<string> OwnerProperty {
            get {
                return _OwnerProperty;
            }
            set {
                _OwnerProperty = value;
            }
        }
        
        public virtual P<bool> TargetedProperty {
            get {
                return _TargetedProperty;
            }
            set {
                _TargetedProperty = value;
            }
        }
        
        public virtual P<float> InvulnerableTimeProperty {
            get {
                return _InvulnerableTimeProperty;
            }
            set {
                _InvulnerableTimeProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor reads or writes the Value of its P field.
        /// </summary>
        public virtual bool Invulnerable {
            get {
                return InvulnerableProperty.Value;
            }
            set {
                InvulnerableProperty.Value = value;
            }
        }
        
        public virtual string Owner {
            get {
                return OwnerProperty.Value;
            }
            set {
                OwnerProperty.Value = value;
            }
        }
        
        public virtual bool Targeted {
            get {
                return TargetedProperty.Value;
            }
            set {
                TargetedProperty.Value = value;
            }
        }
        
        public virtual float InvulnerableTime {
            get {
                return InvulnerableTimeProperty.Value;
            }
            set {
                InvulnerableTimeProperty.Value = value;
            }
        }
        
        public virtual Signal<DisableTargetCommand> DisableTarget {
            get {
                return _DisableTarget;
            }
            set {
                _DisableTarget = value;
            }
        }
        
        public virtual Signal<SetAsTargetCommand> SetAsTarget {
            get {
                return _SetAsTarget;
            }
            set {
                _SetAsTarget = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates the two signals and the four P fields; each P name
        /// matches its Read and Write key wherever the value is serialized.
        /// </summary>
        public override void Bind() {
            base.Bind();
            DisableTarget = new Signal<DisableTargetCommand>(this);
            SetAsTarget = new Signal<SetAsTargetCommand>(this);
            _InvulnerableProperty = new P<bool>(this, "Invulnerable");
            _OwnerProperty = new P<string>(this, "Owner");
            _TargetedProperty = new P<bool>(this, "Targeted");
            _InvulnerableTimeProperty = new P<float>(this, "InvulnerableTime");
        }
        
        public virtual void ExecuteDisableTarget() {
            DisableTarget.OnNext(new DisableTargetCommand()
            {
                });
        }
        
        /// <summary>
        /// Wraps the bool in a new SetAsTargetCommand as its Argument, so subscribers get the value
        /// through the command; for example, ExecuteSetAsTarget(true) delivers Argument true.
        /// </summary>
        public virtual void ExecuteSetAsTarget(bool argument) {
            SetAsTarget.OnNext(new SetAsTargetCommand()
            {
                Argument = argument});
        }
        
        /// <summary>
        /// Owner is not read or written, so it keeps its value through a load; keep the three keys
        /// and their order in step with Write.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Invulnerable = stream.DeserializeBool("Invulnerable");
            this.Targeted = stream.DeserializeBool("Targeted");
            this.InvulnerableTime = stream.DeserializeFloat("InvulnerableTime");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Invulnerable", this.Invulnerable);
            stream.SerializeBool("Targeted", this.Targeted);
            stream.SerializeFloat("InvulnerableTime", this.InvulnerableTime);
        }
        
        /// <summary>
        /// Override to provide non-bindable commands
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("DisableTarget", DisableTarget) {
                        ParameterType = typeof(void)});
            // ParameterType bool matches the argument ExecuteSetAsTarget takes, while
            // DisableTarget takes none and so lists void.
            list.Add(new ViewModelCommandInfo("SetAsTarget", SetAsTarget) {
                        ParameterType = typeof(bool)});
        }
        
        /// <summary>
        /// Override to provide non-bindable properties
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            // Registers all four P fields, Owner included, after the inherited entries, each with
            // every flag false.
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_InvulnerableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OwnerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TargetedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_InvulnerableTimeProperty, false, false, false, false));
        }
    }
}
