/*
 * Holds a world object's position, rotation, velocity and active flag as named observable
 * properties, plus a Deactivate command signal. Bind creates all of these, so it must run before
 * any other member is used. The plain Position, Rotation, Velocity and Active properties read and
 * write the Value of the matching backing instance. Read and Write copy the four values to and
 * from a serializer stream under fixed keys, and FillCommands and FillProperties list the command
 * and properties for the base ViewModel.
 */
using Invert;
using Invert.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel.Serialization;
using Invert.Common.UI;
using Invert.Common;
using Invert.StateMachine;
using uFrame.Patterns.StateMachine;

namespace Draterex {
    public class WorldObjectViewModelBase : ViewModel {
        
        /// <summary>
        /// Null until Bind runs; the same holds for the other three property fields and for
        /// _Deactivate below.
        /// </summary>
        private P<UnityEngine.Vector3> _PositionProperty;
        
        private P<UnityEngine.Vector3> _RotationProperty;
        
        private P<UnityEngine.Vector3> _VelocityProperty;
        
        private P<bool> _ActiveProperty;
        
        private Signal<DeactivateCommand> _Deactivate;
        
        public WorldObjectViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<UnityEngine.Vector3> PositionProperty {
            get {
                return _PositionProperty;
            }
            set {
                _PositionProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> RotationProperty {
            get {
                return _RotationProperty;
            }
            set {
                _RotationProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> VelocityProperty {
            get {
                return _VelocityProperty;
            }
            set {
                _VelocityProperty = value;
            }
        }
        
        public virtual P<bool> ActiveProperty {
            get {
                return _ActiveProperty;
            }
            set {
                _ActiveProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through PositionProperty, so using this before Bind dereferences
        /// null and throws NullReferenceException.
        /// </summary>
        public virtual UnityEngine.Vector3 Position {
            get {
                return PositionProperty.Value;
            }
            set {
                PositionProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 Rotation {
            get {
                return RotationProperty.Value;
            }
            set {
                RotationProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 Velocity {
            get {
                return VelocityProperty.Value;
            }
            set {
                VelocityProperty.Value = value;
            }
        }
        
        public virtual bool Active {
            get {
                return ActiveProperty.Value;
            }
            set {
                ActiveProperty.Value = value;
            }
        }
        
        public virtual Signal<DeactivateCommand> Deactivate {
            get {
                return _Deactivate;
            }
            set {
                _Deactivate = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Each call creates fresh instances, replacing any that were assigned earlier through
            // the public setters.
            this.Deactivate = new Signal<DeactivateCommand>(this);
            // The name string given here is the same literal that Read and Write use as the stream
            // key for this value.
            this._PositionProperty = new P<UnityEngine.Vector3>(this, "Position");
            this._RotationProperty = new P<UnityEngine.Vector3>(this, "Rotation");
            this._VelocityProperty = new P<UnityEngine.Vector3>(this, "Velocity");
            this._ActiveProperty = new P<bool>(this, "Active");
        }
        
        /// <summary>
        /// Pushes a new, empty DeactivateCommand into the signal, and throws if Bind has not yet
        /// created Deactivate.
        /// </summary>
        public virtual void ExecuteDeactivate() {
            Deactivate.OnNext(new DeactivateCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Values are assigned through the public setters, so the stream can only be read after
            // Bind, and each key must match the one Write used.
            this.Position = stream.DeserializeVector3("Position");
            this.Rotation = stream.DeserializeVector3("Rotation");
            this.Velocity = stream.DeserializeVector3("Velocity");
            this.Active = stream.DeserializeBool("Active");
        }
        
        /// <summary>
        /// Writes the four values after the base class's data, under the same keys that Read looks
        /// up.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeVector3("Position", this.Position);
            stream.SerializeVector3("Rotation", this.Rotation);
            stream.SerializeVector3("Velocity", this.Velocity);
            stream.SerializeBool("Active", this.Active);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType is typeof(void), marking Deactivate as a command that takes no
            // argument, consistent with ExecuteDeactivate taking none.
            list.Add(new ViewModelCommandInfo("Deactivate", Deactivate) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The backing fields are passed directly, so this must run after Bind or the list
            // receives entries built from null.
            list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RotationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VelocityProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
        }
    }
}
