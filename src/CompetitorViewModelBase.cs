/*
 * Holds one rally competitor's observable state and its command signals for the uFrame MVVM layer.
 * Bind must run first: it creates every Signal and P<T> holder, and until then the value accessors
 * such as Car or AIEnabled and every Execute method dereference null. Each Execute method wraps
 * its argument in a command object and publishes it on the matching signal, leaving the actual
 * handling to subscribers. Read and Write move the scalar values through an ISerializerStream by
 * key, and move the links to other view models only when the stream asks for deep serialization.
 * FillCommands and FillProperties describe the same signals and holders to the framework.
 */
namespace Draterex {
    public partial class CompetitorViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Holder for the car view model; null until Bind, and only read or written by Read and
        /// Write when the stream is deep.
        /// </summary>
        private uFrame.MVVM.P<CarViewModel> _CarProperty ;
        
        private uFrame.MVVM.P<bool> _AIEnabledProperty ;
        
        /// <summary>
        /// Typed as ChaseTargetViewModel, so any subclass of it, such as GirlViewModel, can be
        /// stored as this competitor's target.
        /// </summary>
        private uFrame.MVVM.P<ChaseTargetViewModel> _TargetProperty ;
        
        /// <summary>
        /// Color is kept as an enum but goes through the serializer as an int; see the casts in
        /// Read and Write.
        /// </summary>
        private uFrame.MVVM.P<CompetitorColor> _ColorProperty ;
        
        private uFrame.MVVM.P<bool> _IsCarryingProperty ;
        
        private uFrame.MVVM.P<PRallyPowerupViewModel> _PowerupProperty ;
        
        private uFrame.MVVM.P<bool> _TargetedProperty ;
        
        /// <summary>
        /// Decal is a plain int; nothing in this class limits its range.
        /// </summary>
        private uFrame.MVVM.P<int> _DecalProperty ;
        
        /// <summary>
        /// Other competitor view models; unlike the P&lt;T&gt; holders it has no Value wrapper, and
        /// a deep Read replaces its whole contents.
        /// </summary>
        private uFrame.MVVM.ModelCollection<CompetitorViewModel> _CompetitorsInRange ;
        
        /// <summary>
        /// Command signals, each carrying one command type; all of them are null until Bind creates
        /// them with this view model as owner.
        /// </summary>
        private uFrame.MVVM.Signal<SetChaseTargetCommand> _SetChaseTarget ;
        
        private uFrame.MVVM.Signal<SetWayPointCommand> _SetWayPoint ;
        
        private uFrame.MVVM.Signal<DespawnCompetitorCommand> _DespawnCompetitor ;
        
        private uFrame.MVVM.Signal<SetAsCarrierCommand> _SetAsCarrier ;
        
        private uFrame.MVVM.Signal<ActivatePowerupCommand> _ActivatePowerup ;
        
        /// <summary>
        /// Unlike the other signals, ForcePush is fed a command the caller builds, through
        /// Execute(ForcePushCommand), not a wrapped argument.
        /// </summary>
        private uFrame.MVVM.Signal<ForcePushCommand> _ForcePush ;
        
        private uFrame.MVVM.Signal<StealTargetCommand> _StealTarget ;
        
        private uFrame.MVVM.Signal<StealAttemptCommand> _StealAttempt ;
        
        private uFrame.MVVM.Signal<WayPointReachedCommand> _WayPointReached ;
        
        private uFrame.MVVM.Signal<TeleportCommand> _Teleport ;
        
        public CompetitorViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Holder accessors hand out the P&lt;T&gt; object itself; replacing it through the setter
        /// also changes the field that FillProperties reads, so later value access and registration
        /// both use the new holder.
        /// </summary>
        public virtual uFrame.MVVM.P<CarViewModel> CarProperty {
            get {
                return this._CarProperty;
            }
            set {
                this._CarProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> AIEnabledProperty {
            get {
                return this._AIEnabledProperty;
            }
            set {
                this._AIEnabledProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<ChaseTargetViewModel> TargetProperty {
            get {
                return this._TargetProperty;
            }
            set {
                this._TargetProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CompetitorColor> ColorProperty {
            get {
                return this._ColorProperty;
            }
            set {
                this._ColorProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsCarryingProperty {
            get {
                return this._IsCarryingProperty;
            }
            set {
                this._IsCarryingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<PRallyPowerupViewModel> PowerupProperty {
            get {
                return this._PowerupProperty;
            }
            set {
                this._PowerupProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> TargetedProperty {
            get {
                return this._TargetedProperty;
            }
            set {
                this._TargetedProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> DecalProperty {
            get {
                return this._DecalProperty;
            }
            set {
                this._DecalProperty = value;
            }
        }
        
        /// <summary>
        /// Value accessors go through the holder, so a set is made on the observable P&lt;T&gt;;
        /// before Bind the holder is null and both get and set throw NullReferenceException.
        /// </summary>
        public virtual CarViewModel Car {
            get {
                return this.CarProperty.Value;
            }
            set {
                this.CarProperty.Value = value;
            }
        }
        
        public virtual bool AIEnabled {
            get {
                return this.AIEnabledProperty.Value;
            }
            set {
                this.AIEnabledProperty.Value = value;
            }
        }
        
        public virtual ChaseTargetViewModel Target {
            get {
                return this.TargetProperty.Value;
            }
            set {
                this.TargetProperty.Value = value;
            }
        }
        
        public virtual CompetitorColor Color {
            get {
                return this.ColorProperty.Value;
            }
            set {
                this.ColorProperty.Value = value;
            }
        }
        
        public virtual bool IsCarrying {
            get {
                return this.IsCarryingProperty.Value;
            }
            set {
                this.IsCarryingProperty.Value = value;
            }
        }
        
        public virtual PRallyPowerupViewModel Powerup {
            get {
                return this.PowerupProperty.Value;
            }
            set {
                this.PowerupProperty.Value = value;
            }
        }
        
        public virtual bool Targeted {
            get {
                return this.TargetedProperty.Value;
            }
            set {
                this.TargetedProperty.Value = value;
            }
        }
        
        public virtual int Decal {
            get {
                return this.DecalProperty.Value;
            }
            set {
                this.DecalProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Hands out the ModelCollection itself; callers and Read edit it in place instead of
        /// swapping a value.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<CompetitorViewModel> CompetitorsInRange {
            get {
                return this._CompetitorsInRange;
            }
            set {
                this._CompetitorsInRange = value;
            }
        }
        
        /// <summary>
        /// Bind installs each new signal through these setters, so an override of one runs during
        /// Bind.
        /// </summary>
        public virtual uFrame.MVVM.Signal<SetChaseTargetCommand> SetChaseTarget {
            get {
                return this._SetChaseTarget;
            }
            set {
                this._SetChaseTarget = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SetWayPointCommand> SetWayPoint {
            get {
                return this._SetWayPoint;
            }
            set {
                this._SetWayPoint = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<DespawnCompetitorCommand> DespawnCompetitor {
            get {
                return this._DespawnCompetitor;
            }
            set {
                this._DespawnCompetitor = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SetAsCarrierCommand> SetAsCarrier {
            get {
                return this._SetAsCarrier;
            }
            set {
                this._SetAsCarrier = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ActivatePowerupCommand> ActivatePowerup {
            get {
                return this._ActivatePowerup;
            }
            set {
                this._ActivatePowerup = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ForcePushCommand> ForcePush {
            get {
                return this._ForcePush;
            }
            set {
                this._ForcePush = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<StealTargetCommand> StealTarget {
            get {
                return this._StealTarget;
            }
            set {
                this._StealTarget = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<StealAttemptCommand> StealAttempt {
            get {
                return this._StealAttempt;
            }
            set {
                this._StealAttempt = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<WayPointReachedCommand> WayPointReached {
            get {
                return this._WayPointReached;
            }
            set {
                this._WayPointReached = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<TeleportCommand> Teleport {
            get {
                return this._Teleport;
            }
            set {
                this._Teleport = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first so inherited holders exist before these are made. Signals are
        /// installed through the virtual setters, while the P&lt;T&gt; holders and the collection
        /// are written straight to their fields, bypassing any override of those property setters.
        /// Calling Bind a second time replaces every holder and signal with new ones, so earlier
        /// values are lost and subscribers on the old objects are no longer attached to the live
        /// ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.SetChaseTarget = new uFrame.MVVM.Signal<SetChaseTargetCommand>(this);
            this.SetWayPoint = new uFrame.MVVM.Signal<SetWayPointCommand>(this);
            this.DespawnCompetitor = new uFrame.MVVM.Signal<DespawnCompetitorCommand>(this);
            this.SetAsCarrier = new uFrame.MVVM.Signal<SetAsCarrierCommand>(this);
            this.ActivatePowerup = new uFrame.MVVM.Signal<ActivatePowerupCommand>(this);
            this.ForcePush = new uFrame.MVVM.Signal<ForcePushCommand>(this);
            this.StealTarget = new uFrame.MVVM.Signal<StealTargetCommand>(this);
            this.StealAttempt = new uFrame.MVVM.Signal<StealAttemptCommand>(this);
            this.WayPointReached = new uFrame.MVVM.Signal<WayPointReachedCommand>(this);
            this.Teleport = new uFrame.MVVM.Signal<TeleportCommand>(this);
            // Each holder gets a name equal to the key Read and Write use for the same value, for
            // example "Car".
            this._CarProperty = new uFrame.MVVM.P<CarViewModel>(this, "Car");
            this._AIEnabledProperty = new uFrame.MVVM.P<bool>(this, "AIEnabled");
            this._TargetProperty = new uFrame.MVVM.P<ChaseTargetViewModel>(this, "Target");
            this._ColorProperty = new uFrame.MVVM.P<CompetitorColor>(this, "Color");
            this._IsCarryingProperty = new uFrame.MVVM.P<bool>(this, "IsCarrying");
            this._PowerupProperty = new uFrame.MVVM.P<PRallyPowerupViewModel>(this, "Powerup");
            this._TargetedProperty = new uFrame.MVVM.P<bool>(this, "Targeted");
            this._DecalProperty = new uFrame.MVVM.P<int>(this, "Decal");
            this._CompetitorsInRange = new uFrame.MVVM.ModelCollection<CompetitorViewModel>(this, "CompetitorsInRange");
        }
        
        /// <summary>
        /// Wraps the target in a new SetChaseTargetCommand and publishes it; Target itself is not
        /// changed here, only by whatever handles the signal.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(ChaseTargetViewModel argument) {
            this.SetChaseTarget.OnNext(new SetChaseTargetCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Vector3 is a struct, so the command gets its own copy and later changes to the caller's
        /// vector do not reach it.
        /// </summary>
        public virtual void ExecuteSetWayPoint(UnityEngine.Vector3 argument) {
            this.SetWayPoint.OnNext(new SetWayPointCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Publishes a fresh empty command each call; removing the competitor is left to the
        /// signal's subscribers.
        /// </summary>
        public virtual void ExecuteDespawnCompetitor() {
            this.DespawnCompetitor.OnNext(new DespawnCompetitorCommand());
        }
        
        /// <summary>
        /// Publishes the flag only; IsCarrying is not set by this method.
        /// </summary>
        public virtual void ExecuteSetAsCarrier(bool argument) {
            this.SetAsCarrier.OnNext(new SetAsCarrierCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteActivatePowerup() {
            this.ActivatePowerup.OnNext(new ActivatePowerupCommand());
        }
        
        public virtual void ExecuteStealTarget() {
            this.StealTarget.OnNext(new StealTargetCommand());
        }
        
        /// <summary>
        /// The competitor is passed through unchecked, so a null argument is published as a command
        /// with a null Argument.
        /// </summary>
        public virtual void ExecuteStealAttempt(CompetitorViewModel argument) {
            this.StealAttempt.OnNext(new StealAttemptCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteWayPointReached() {
            this.WayPointReached.OnNext(new WayPointReachedCommand());
        }
        
        public virtual void ExecuteTeleport() {
            this.Teleport.OnNext(new TeleportCommand());
        }

        /// <summary>
        /// ForcePush is the only command published as given: the same instance the caller built
        /// goes to OnNext without wrapping or copying, and a null argument is published as null.
        /// </summary>
        public virtual void Execute(ForcePushCommand argument)
        {
            this.ForcePush.OnNext(argument);
        }

        /// <summary>
        /// Reads the same keys in the same order as Write, so the two must change together. The
        /// scalars AIEnabled, Color, IsCarrying, Targeted and Decal are always read; Car, Target,
        /// Powerup and CompetitorsInRange only when DeepSerialize is set, and on a shallow read
        /// they keep whatever they held before.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                this.Car = stream.DeserializeObject<CarViewModel>("Car");
            }
            this.AIEnabled = stream.DeserializeBool("AIEnabled");
            if (stream.DeepSerialize) {
                this.Target = stream.DeserializeObject<ChaseTargetViewModel>("Target");
            }
            // The int is cast straight to CompetitorColor; C# does no range check on this cast, so
            // a number matching no named member is stored unchanged.
            this.Color = ((CompetitorColor)(stream.DeserializeInt("Color")));
            this.IsCarrying = stream.DeserializeBool("IsCarrying");
            if (stream.DeepSerialize) {
                this.Powerup = stream.DeserializeObject<PRallyPowerupViewModel>("Powerup");
            }
            this.Targeted = stream.DeserializeBool("Targeted");
            this.Decal = stream.DeserializeInt("Decal");
            // Clearing before adding makes the collection hold exactly the array from the stream
            // instead of merging it with earlier members.
            if (stream.DeepSerialize) {
                this.CompetitorsInRange.Clear();
                this.CompetitorsInRange.AddRange(stream.DeserializeObjectArray<CompetitorViewModel>("CompetitorsInRange"));
            }
        }
        
        /// <summary>
        /// Mirror of Read: base values first, then each key in the same order, with the same four
        /// view model links written only on deep streams.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("Car", this.Car);
            }
            stream.SerializeBool("AIEnabled", this.AIEnabled);
            if (stream.DeepSerialize) {
                stream.SerializeObject("Target", this.Target);
            }
            // Written as an int to match the cast in Read, so renumbering CompetitorColor members
            // changes what saved values read back as.
            stream.SerializeInt("Color", ((int)(this.Color)));
            stream.SerializeBool("IsCarrying", this.IsCarrying);
            if (stream.DeepSerialize) {
                stream.SerializeObject("Powerup", this.Powerup);
            }
            stream.SerializeBool("Targeted", this.Targeted);
            stream.SerializeInt("Decal", this.Decal);
            if (stream.DeepSerialize) {
                stream.SerializeArray("CompetitorsInRange", this.CompetitorsInRange);
            }
        }

        /// <summary>
        /// Registers each signal under its name with the type of argument it takes, after the base
        /// entries; parameterless commands list typeof(void). The signals are read when this runs,
        /// so without Bind the entries would hold null.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetChaseTarget", this.SetChaseTarget)
            {
                ParameterType=typeof(ChaseTargetViewModel)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetWayPoint", this.SetWayPoint)
            {
                ParameterType=typeof(UnityEngine.Vector3)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("DespawnCompetitor", this.DespawnCompetitor)
            {
                ParameterType=typeof(void)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetAsCarrier", this.SetAsCarrier)
            {
                ParameterType=typeof(bool)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ActivatePowerup", this.ActivatePowerup)
            {
                ParameterType=typeof(void)
            });
            // ForcePush lists the command type itself as its parameter, matching
            // Execute(ForcePushCommand), while the others list the type their Execute method
            // wraps.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ForcePush", this.ForcePush)
            {
                ParameterType=typeof(ForcePushCommand)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("StealTarget", this.StealTarget)
            {
                ParameterType=typeof(void)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("StealAttempt", this.StealAttempt)
            {
                ParameterType=typeof(CompetitorViewModel)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("WayPointReached", this.WayPointReached)
            {
                ParameterType=typeof(void)
            });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Teleport", this.Teleport)
            {
                ParameterType=typeof(void)
            });
        }

        /// <summary>
        /// Lists each holder with four flags after the base entries. The first is true exactly for
        /// entries whose value is a view model (Car, Target, Powerup, CompetitorsInRange), the
        /// second only for the collection, the third only for Color, the one value serialized
        /// through an int cast, and the fourth is never set here.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CarProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_AIEnabledProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TargetProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ColorProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsCarryingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PowerupProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TargetedProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DecalProperty, false, false, false, false));
            // The one entry with both the view model and the collection flags set.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CompetitorsInRange, true, true, false, false));
        }

    }
}
