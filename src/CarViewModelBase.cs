/*
 * Defines a car view model whose float, bool, string and driver values sit in P<T> fields, with a
 * CarStateMachine for State and nine command signals. Bind must run before anything touches these
 * members, since it creates every field, signal and the state machine. It then wires the Drive and
 * Stop signals into the state machine's Drive and Stop members. Execute methods push commands
 * through the signals. Read and Write move values through an ISerializerStream by key, and
 * FillCommands and FillProperties register commands and fields after the base class has added its
 * own.
 */
using System;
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
using Invert.StateMachine;

namespace Draterex {
    /// <summary>
    /// Extends ChaseTargetViewModel, so Bind, Read, Write and both Fill methods here run the
    /// chase-target logic first through their base calls.
    /// </summary>
    public class CarViewModelBase : ChaseTargetViewModel {
        
        /// <summary>
        /// Created in Bind under the name State; the State property reads and writes its Value, and
        /// Read restores it by name through SetState.
        /// </summary>
        private CarStateMachine _StateProperty;
        
        /// <summary>
        /// This and every P field below stay null until Bind assigns them, so plain accessors such
        /// as Health throw a NullReferenceException if used earlier.
        /// </summary>
        private P<float> _HealthProperty;
        
        private P<float> _AccelerationProperty;
        
        private P<float> _TopSpeedProperty;
        
        private P<float> _TurnProperty;
        
        private P<DriverViewModel> _DriverProperty;
        
        private P<float> _MaxHealthProperty;
        
        private P<bool> _FullControlProperty;
        
        private P<string> _PrefabNameProperty;
        
        private P<bool> _BurdenedProperty;
        
        private P<float> _DirectionProperty;
        
        /// <summary>
        /// Signal fields are also assigned only in Bind; calling an Execute method before Bind
        /// dereferences null.
        /// </summary>
        private Signal<DestroyCommand> _Destroy;
        
        private Signal<DespawnCommand> _Despawn;
        
        private Signal<DriveCommand> _Drive;
        
        private Signal<StopCommand> _Stop;
        
        private Signal<ResetCommand> _Reset;
        
        private Signal<HitByCollisionCommand> _HitByCollision;
        
        private Signal<ReloadValuesCommand> _ReloadValues;
        
        private Signal<CarCollisionCommand> _CarCollision;
        
        private Signal<SpeedBoostCommand> _SpeedBoost;
        
        public CarViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter replaces the machine outright; the Drive and Stop subscriptions made in Bind
        /// read StateProperty each time a command fires, so they forward to whichever machine is
        /// set at that moment.
        /// </summary>
        public virtual CarStateMachine StateProperty {
            get {
                return _StateProperty;
            }
            set {
                _StateProperty = value;
            }
        }
        
        /// <summary>
        /// Forwards to the state machine's Value, so getting or setting State before Bind throws.
        /// </summary>
        public virtual State State {
            get {
                return StateProperty.Value;
            }
            set {
                StateProperty.Value = value;
            }
        }
        
        public virtual P<float> HealthProperty {
            get {
                return _HealthProperty;
            }
            set {
                _HealthProperty = value;
            }
        }
        
        public virtual P<float> AccelerationProperty {
            get {
                return _AccelerationProperty;
            }
            set {
                _AccelerationProperty = value;
            }
        }
        
        public virtual P<float> TopSpeedProperty {
            get {
                return _TopSpeedProperty;
            }
            set {
                _TopSpeedProperty = value;
            }
        }
        
        public virtual P<float> TurnProperty {
            get {
                return _TurnProperty;
            }
            set {
                _TurnProperty = value;
            }
        }
        
        public virtual P<DriverViewModel> DriverProperty {
            get {
                return _DriverProperty;
            }
            set {
                _DriverProperty = value;
            }
        }
        
        public virtual P<float> MaxHealthProperty {
            get {
                return _MaxHealthProperty;
            }
            set {
                _MaxHealthProperty = value;
            }
        }
        
        public virtual P<bool> FullControlProperty {
            get {
                return _FullControlProperty;
            }
            set {
                _FullControlProperty = value;
            }
        }
        
        public virtual P<string> PrefabNameProperty {
            get {
                return _PrefabNameProperty;
            }
            set {
                _PrefabNameProperty = value;
            }
        }
        
        public virtual P<bool> BurdenedProperty {
            get {
                return _BurdenedProperty;
            }
            set {
                _BurdenedProperty = value;
            }
        }
        
        public virtual P<float> DirectionProperty {
            get {
                return _DirectionProperty;
            }
            set {
                _DirectionProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor from here down reads or writes the Value of its P field, so
        /// assigning Health is the same as assigning HealthProperty.Value.
        /// </summary>
        public virtual float Health {
            get {
                return HealthProperty.Value;
            }
            set {
                HealthProperty.Value = value;
            }
        }
        
        public virtual float Acceleration {
            get {
                return AccelerationProperty.Value;
            }
            set {
                AccelerationProperty.Value = value;
            }
        }
        
        public virtual float TopSpeed {
            get {
                return TopSpeedProperty.Value;
            }
            set {
                TopSpeedProperty.Value = value;
            }
        }
        
        public virtual float Turn {
            get {
                return TurnProperty.Value;
            }
            set {
                TurnProperty.Value = value;
            }
        }
        
        public virtual DriverViewModel Driver {
            get {
                return DriverProperty.Value;
            }
            set {
                DriverProperty.Value = value;
            }
        }
        
        public virtual float MaxHealth {
            get {
                return MaxHealthProperty.Value;
            }
            set {
                MaxHealthProperty.Value = value;
            }
        }
        
        public virtual bool FullControl {
            get {
                return FullControlProperty.Value;
            }
            set {
                FullControlProperty.Value = value;
            }
        }
        
        public virtual string PrefabName {
            get {
                return PrefabNameProperty.Value;
            }
            set {
                PrefabNameProperty.Value = value;
            }
        }
        
        public virtual bool Burdened {
            get {
                return BurdenedProperty.Value;
            }
            set {
                BurdenedProperty.Value = value;
            }
        }
        
        public virtual float Direction {
            get {
                return DirectionProperty.Value;
            }
            set {
                DirectionProperty.Value = value;
            }
        }
        
        public virtual Signal<DestroyCommand> Destroy {
            get {
                return _Destroy;
            }
            set {
                _Destroy = value;
            }
        }
        
        public virtual Signal<DespawnCommand> Despawn {
            get {
                return _Despawn;
            }
            set {
                _Despawn = value;
            }
        }
        
        /// <summary>
        /// Replacing Drive or Stop after Bind drops the forwarding to the state machine, because
        /// the subscriptions were made on the signal instances Bind created.
        /// </summary>
        public virtual Signal<DriveCommand> Drive {
            get {
                return _Drive;
            }
            set {
                _Drive = value;
            }
        }
        
        public virtual Signal<StopCommand> Stop {
            get {
                return _Stop;
            }
            set {
                _Stop = value;
            }
        }
        
        public virtual Signal<ResetCommand> Reset {
            get {
                return _Reset;
            }
            set {
                _Reset = value;
            }
        }
        
        public virtual Signal<HitByCollisionCommand> HitByCollision {
            get {
                return _HitByCollision;
            }
            set {
                _HitByCollision = value;
            }
        }
        
        public virtual Signal<ReloadValuesCommand> ReloadValues {
            get {
                return _ReloadValues;
            }
            set {
                _ReloadValues = value;
            }
        }
        
        public virtual Signal<CarCollisionCommand> CarCollision {
            get {
                return _CarCollision;
            }
            set {
                _CarCollision = value;
            }
        }
        
        public virtual Signal<SpeedBoostCommand> SpeedBoost {
            get {
                return _SpeedBoost;
            }
            set {
                _SpeedBoost = value;
            }
        }
        
        /// <summary>
        /// Must be called before the model is used. It calls base.Bind first so inherited
        /// chase-target members exist, then builds this class's signals, P fields and state
        /// machine, and subscribes to Drive and Stop last.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The signals are created before the subscriptions at the end of the method;
            // subscribing first would dereference a null Drive or Stop.
            Destroy = new Signal<DestroyCommand>(this);
            Despawn = new Signal<DespawnCommand>(this);
            Drive = new Signal<DriveCommand>(this);
            Stop = new Signal<StopCommand>(this);
            Reset = new Signal<ResetCommand>(this);
            HitByCollision = new Signal<HitByCollisionCommand>(this);
            ReloadValues = new Signal<ReloadValuesCommand>(this);
            CarCollision = new Signal<CarCollisionCommand>(this);
            SpeedBoost = new Signal<SpeedBoostCommand>(this);
            // Each P field gets this view model and a name, and that name matches the key Read and
            // Write use wherever the value is serialized.
            _HealthProperty = new P<float>(this, "Health");
            _AccelerationProperty = new P<float>(this, "Acceleration");
            _TopSpeedProperty = new P<float>(this, "TopSpeed");
            _TurnProperty = new P<float>(this, "Turn");
            _DriverProperty = new P<DriverViewModel>(this, "Driver");
            _MaxHealthProperty = new P<float>(this, "MaxHealth");
            _FullControlProperty = new P<bool>(this, "FullControl");
            _PrefabNameProperty = new P<string>(this, "PrefabName");
            _BurdenedProperty = new P<bool>(this, "Burdened");
            _DirectionProperty = new P<float>(this, "Direction");
            // The state machine must exist before ExecuteDrive or ExecuteStop runs, because the
            // subscriptions below push into its members.
            _StateProperty = new CarStateMachine(this, "State");
            // Every Drive command becomes a single true pushed into the state machine's Drive
            // member, and the command object itself is ignored.
            Drive.Subscribe(_ => 
                    {
                        StateProperty.Drive.OnNext(true);
                    });
            // Stop follows the same pattern through the state machine's Stop member; no other
            // command is routed to the state machine here.
            Stop.Subscribe(_ => 
                    {
                        StateProperty.Stop.OnNext(true);
                    });
        }
        
        /// <summary>
        /// Each no-argument Execute method builds a fresh empty command and pushes it through its
        /// signal with OnNext. For example, ExecuteDrive reaches the Drive subscription in Bind,
        /// which then signals the state machine.
        /// </summary>
        public virtual void ExecuteDestroy() {
            Destroy.OnNext(new DestroyCommand()
            {
                });
        }
        
        public virtual void ExecuteDespawn() {
            Despawn.OnNext(new DespawnCommand()
            {
                });
        }
        
        public virtual void ExecuteDrive() {
            Drive.OnNext(new DriveCommand()
            {
                });
        }
        
        public virtual void ExecuteStop() {
            Stop.OnNext(new StopCommand()
            {
                });
        }
        
        public virtual void ExecuteReset() {
            Reset.OnNext(new ResetCommand()
            {
                });
        }
        
        public virtual void ExecuteHitByCollision() {
            HitByCollision.OnNext(new HitByCollisionCommand()
            {
                });
        }
        
        public virtual void ExecuteReloadValues() {
            ReloadValues.OnNext(new ReloadValuesCommand()
            {
                });
        }
        
        /// <summary>
        /// Unlike the no-argument commands, CarCollision and SpeedBoost pass the caller's command
        /// instance through unchanged, so any data the caller set reaches subscribers.
        /// </summary>
        public virtual void Execute(CarCollisionCommand argument) {
            CarCollision.OnNext(argument);
        }
        
        public virtual void Execute(SpeedBoostCommand argument) {
            SpeedBoost.OnNext(argument);
        }
        
        /// <summary>
        /// Reads values by the same keys Write uses, after base.Read has restored the inherited
        /// values; keep both methods in step when a value is added or renamed.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Health = stream.DeserializeFloat("Health");
            // Write stores State.Name, and this line hands that name to SetState to restore the
            // state.
            this._StateProperty.SetState(stream.DeserializeString("State"));
            this.Acceleration = stream.DeserializeFloat("Acceleration");
            this.TopSpeed = stream.DeserializeFloat("TopSpeed");
            this.Turn = stream.DeserializeFloat("Turn");
            // Driver is read only when the stream has DeepSerialize set, matching Write; otherwise
            // the current Driver is left as it is.
            if (stream.DeepSerialize) {
                this.Driver = stream.DeserializeObject<DriverViewModel>("Driver");
            }
            this.MaxHealth = stream.DeserializeFloat("MaxHealth");
            this.FullControl = stream.DeserializeBool("FullControl");
            this.Burdened = stream.DeserializeBool("Burdened");
            // PrefabName has no entry in Read or Write, so loading keeps whatever PrefabName the
            // model already had.
            this.Direction = stream.DeserializeFloat("Direction");
        }
        
        /// <summary>
        /// Writes inherited values first through base.Write, then this class's values in the same
        /// order that Read consumes them.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeFloat("Health", this.Health);
            // Only the state's Name is saved, and Read passes it back to SetState.
            stream.SerializeString("State", this.State.Name);
            stream.SerializeFloat("Acceleration", this.Acceleration);
            stream.SerializeFloat("TopSpeed", this.TopSpeed);
            stream.SerializeFloat("Turn", this.Turn);
            // The Driver object is nested in the stream only for deep serialization; a shallow
            // write leaves it out entirely.
            if (stream.DeepSerialize) {
                stream.SerializeObject("Driver", this.Driver);
            }
            stream.SerializeFloat("MaxHealth", this.MaxHealth);
            stream.SerializeBool("FullControl", this.FullControl);
            stream.SerializeBool("Burdened", this.Burdened);
            stream.SerializeFloat("Direction", this.Direction);
        }
        
        /// <summary>
        /// Override to provide non-bindable commands
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            // Inherited commands are listed first, then this class's nine commands in declaration
            // order.
            base.FillCommands(list);
            // ParameterType void marks the commands whose Execute method takes no argument.
            list.Add(new ViewModelCommandInfo("Destroy", Destroy) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Despawn", Despawn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Drive", Drive) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Stop", Stop) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Reset", Reset) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("HitByCollision", HitByCollision) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReloadValues", ReloadValues) {
                        ParameterType = typeof(void)});
            // CarCollision and SpeedBoost list their command type as the parameter, matching the
            // Execute overloads that take a command instance.
            list.Add(new ViewModelCommandInfo("CarCollision", CarCollision) {
                        ParameterType = typeof(CarCollisionCommand)});
            list.Add(new ViewModelCommandInfo("SpeedBoost", SpeedBoost) {
                        ParameterType = typeof(SpeedBoostCommand)});
        }
        
        /// <summary>
        /// Override to provide non-bindable properties
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            // Registers every P field and the state machine after the inherited entries;
            // PrefabName is registered here even though Read and Write skip it.
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_HealthProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AccelerationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TopSpeedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TurnProperty, false, false, false, false));
            // Driver is the only entry with its first flag set to true, and the only one whose
            // value is a view model.
            list.Add(new ViewModelPropertyInfo(_DriverProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MaxHealthProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FullControlProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PrefabNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BurdenedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DirectionProperty, false, false, false, false));
        }
    }
}
