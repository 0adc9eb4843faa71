/*
 * Holds the state for a rally game mode on top of GameCoreViewModel: scoring and powerup settings,
 * a carrier and a girl reference, collections of competitors, chase targets, waypoints, scores,
 * spawn points and powerups, plus four command signals. Bind must run before anything else touches
 * these members, because every signal, property holder and collection is created there and the
 * backing fields stay null until then. Value accessors read and write through the holders, the
 * Execute methods push command objects into the signals, Read and Write move state through an
 * ISerializerStream in one fixed order, and FillCommands and FillProperties register the same
 * members in lists passed in by the base class.
 */
namespace Draterex {
    using Draterex;
    using UnityEngine;
    using uFrame.Attributes;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniRx;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// Carries every member of the pair; PRallyGameCoreViewModel below adds only a constructor. All
    /// accessors and Execute methods are virtual, so a subclass can replace any of them.
    /// </summary>
    public class PRallyGameCoreViewModelBase : GameCoreViewModel {
        
        /// <summary>
        /// Backing holder for BaseScoreSpeed. It is null until Bind assigns it, so reading or
        /// writing BaseScoreSpeed before Bind throws NullReferenceException.
        /// </summary>
        private P<float> _BaseScoreSpeedProperty;
        
        /// <summary>
        /// Holds a reference to another view model, not a plain value, which is why Read and Write
        /// only touch it when the stream is in deep mode.
        /// </summary>
        private P<CompetitorViewModel> _CarrierProperty;
        
        private P<float> _ScoreMultiplierProperty;
        
        /// <summary>
        /// Like the carrier holder, this references a view model and is serialized only in deep
        /// mode.
        /// </summary>
        private P<GirlViewModel> _GirlProperty;
        
        private P<float> _MaxScoreProperty;
        
        private P<int> _AICountProperty;
        
        private P<int> _PowerupsMaxProperty;
        
        private P<float> _PowerupSpawnTimeProperty;
        
        private P<bool> _StartWithPowerupProperty;
        
        private P<int> _GirlIndexProperty;
        
        /// <summary>
        /// The six collections are created in Bind by assigning these fields directly. Only
        /// Competitors, ChaseTargets and Powerups take part in Read and Write.
        /// </summary>
        private ModelCollection<CompetitorViewModel> _Competitors;
        
        private ModelCollection<ChaseTargetViewModel> _ChaseTargets;
        
        private ModelCollection<UnityEngine.Vector3> _Waypoints;
        
        private ModelCollection<float> _Scores;
        
        private ModelCollection<UnityEngine.Vector3> _SpawnPoints;
        
        private ModelCollection<PRallyPowerupViewModel> _Powerups;
        
        /// <summary>
        /// Command signals. Unlike the holders and collections, Bind creates these through the
        /// virtual SetTarget, ChangeWaypoint, ChangeCarrier and PreSetup setters, so an overriding
        /// setter does see them.
        /// </summary>
        private Signal<SetTargetCommand> _SetTarget;
        
        private Signal<ChangeWaypointCommand> _ChangeWaypoint;
        
        private Signal<ChangeCarrierCommand> _ChangeCarrier;
        
        private Signal<PreSetupCommand> _PreSetup;
        
        /// <summary>
        /// Passes the aggregator to the base and creates nothing itself; every member stays null
        /// until Bind.
        /// </summary>
        public PRallyGameCoreViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// The setter swaps the holder object itself rather than its value. Bind writes the backing
        /// field directly and never calls this setter, so an override of it is skipped during Bind.
        /// </summary>
        public virtual P<float> BaseScoreSpeedProperty {
            get {
                return this._BaseScoreSpeedProperty;
            }
            set {
                this._BaseScoreSpeedProperty = value;
            }
        }
        
        public virtual P<CompetitorViewModel> CarrierProperty {
            get {
                return this._CarrierProperty;
            }
            set {
                this._CarrierProperty = value;
            }
        }
        
        public virtual P<float> ScoreMultiplierProperty {
            get {
                return this._ScoreMultiplierProperty;
            }
            set {
                this._ScoreMultiplierProperty = value;
            }
        }
        
        public virtual P<GirlViewModel> GirlProperty {
            get {
                return this._GirlProperty;
            }
            set {
                this._GirlProperty = value;
            }
        }
        
        public virtual P<float> MaxScoreProperty {
            get {
                return this._MaxScoreProperty;
            }
            set {
                this._MaxScoreProperty = value;
            }
        }
        
        public virtual P<int> AICountProperty {
            get {
                return this._AICountProperty;
            }
            set {
                this._AICountProperty = value;
            }
        }
        
        public virtual P<int> PowerupsMaxProperty {
            get {
                return this._PowerupsMaxProperty;
            }
            set {
                this._PowerupsMaxProperty = value;
            }
        }
        
        public virtual P<float> PowerupSpawnTimeProperty {
            get {
                return this._PowerupSpawnTimeProperty;
            }
            set {
                this._PowerupSpawnTimeProperty = value;
            }
        }
        
        public virtual P<bool> StartWithPowerupProperty {
            get {
                return this._StartWithPowerupProperty;
            }
            set {
                this._StartWithPowerupProperty = value;
            }
        }
        
        public virtual P<int> GirlIndexProperty {
            get {
                return this._GirlIndexProperty;
            }
            set {
                this._GirlIndexProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the virtual BaseScoreSpeedProperty rather than the field, so an override of
        /// that property changes which holder is read and written here. The other value accessors
        /// below follow the same pattern.
        /// </summary>
        public virtual float BaseScoreSpeed {
            get {
                return this.BaseScoreSpeedProperty.Value;
            }
            set {
                this.BaseScoreSpeedProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the Value of the carrier holder. A null CompetitorViewModel is stored
        /// as given, because nothing here checks it.
        /// </summary>
        public virtual CompetitorViewModel Carrier {
            get {
                return this.CarrierProperty.Value;
            }
            set {
                this.CarrierProperty.Value = value;
            }
        }
        
        public virtual float ScoreMultiplier {
            get {
                return this.ScoreMultiplierProperty.Value;
            }
            set {
                this.ScoreMultiplierProperty.Value = value;
            }
        }
        
        public virtual GirlViewModel Girl {
            get {
                return this.GirlProperty.Value;
            }
            set {
                this.GirlProperty.Value = value;
            }
        }
        
        public virtual float MaxScore {
            get {
                return this.MaxScoreProperty.Value;
            }
            set {
                this.MaxScoreProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Stored as a plain int with no range check here, so zero or negative counts are kept
        /// exactly as set.
        /// </summary>
        public virtual int AICount {
            get {
                return this.AICountProperty.Value;
            }
            set {
                this.AICountProperty.Value = value;
            }
        }
        
        public virtual int PowerupsMax {
            get {
                return this.PowerupsMaxProperty.Value;
            }
            set {
                this.PowerupsMaxProperty.Value = value;
            }
        }
        
        public virtual float PowerupSpawnTime {
            get {
                return this.PowerupSpawnTimeProperty.Value;
            }
            set {
                this.PowerupSpawnTimeProperty.Value = value;
            }
        }
        
        public virtual bool StartWithPowerup {
            get {
                return this.StartWithPowerupProperty.Value;
            }
            set {
                this.StartWithPowerupProperty.Value = value;
            }
        }
        
        public virtual int GirlIndex {
            get {
                return this.GirlIndexProperty.Value;
            }
            set {
                this.GirlIndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the whole collection. Read later clears and refills whatever
        /// collection this getter returns at that moment, not necessarily the one Bind created.
        /// </summary>
        public virtual ModelCollection<CompetitorViewModel> Competitors {
            get {
                return this._Competitors;
            }
            set {
                this._Competitors = value;
            }
        }
        
        public virtual ModelCollection<ChaseTargetViewModel> ChaseTargets {
            get {
                return this._ChaseTargets;
            }
            set {
                this._ChaseTargets = value;
            }
        }
        
        public virtual ModelCollection<UnityEngine.Vector3> Waypoints {
            get {
                return this._Waypoints;
            }
            set {
                this._Waypoints = value;
            }
        }
        
        public virtual ModelCollection<float> Scores {
            get {
                return this._Scores;
            }
            set {
                this._Scores = value;
            }
        }
        
        public virtual ModelCollection<UnityEngine.Vector3> SpawnPoints {
            get {
                return this._SpawnPoints;
            }
            set {
                this._SpawnPoints = value;
            }
        }
        
        public virtual ModelCollection<PRallyPowerupViewModel> Powerups {
            get {
                return this._Powerups;
            }
            set {
                this._Powerups = value;
            }
        }
        
        /// <summary>
        /// Bind assigns this property through its setter, so code that reads it before Bind gets
        /// null.
        /// </summary>
        public virtual Signal<SetTargetCommand> SetTarget {
            get {
                return this._SetTarget;
            }
            set {
                this._SetTarget = value;
            }
        }
        
        public virtual Signal<ChangeWaypointCommand> ChangeWaypoint {
            get {
                return this._ChangeWaypoint;
            }
            set {
                this._ChangeWaypoint = value;
            }
        }
        
        public virtual Signal<ChangeCarrierCommand> ChangeCarrier {
            get {
                return this._ChangeCarrier;
            }
            set {
                this._ChangeCarrier = value;
            }
        }
        
        public virtual Signal<PreSetupCommand> PreSetup {
            get {
                return this._PreSetup;
            }
            set {
                this._PreSetup = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first so inherited members exist, then creates the four signals, the ten
        /// holders and the six collections. Each holder and collection is given this view model and
        /// its name string, and FillProperties later registers those same objects.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.SetTarget = new Signal<SetTargetCommand>(this);
            this.ChangeWaypoint = new Signal<ChangeWaypointCommand>(this);
            this.ChangeCarrier = new Signal<ChangeCarrierCommand>(this);
            this.PreSetup = new Signal<PreSetupCommand>(this);
            this._BaseScoreSpeedProperty = new P<float>(this, "BaseScoreSpeed");
            this._CarrierProperty = new P<CompetitorViewModel>(this, "Carrier");
            this._ScoreMultiplierProperty = new P<float>(this, "ScoreMultiplier");
            this._GirlProperty = new P<GirlViewModel>(this, "Girl");
            this._MaxScoreProperty = new P<float>(this, "MaxScore");
            this._AICountProperty = new P<int>(this, "AICount");
            this._PowerupsMaxProperty = new P<int>(this, "PowerupsMax");
            this._PowerupSpawnTimeProperty = new P<float>(this, "PowerupSpawnTime");
            this._StartWithPowerupProperty = new P<bool>(this, "StartWithPowerup");
            this._GirlIndexProperty = new P<int>(this, "GirlIndex");
            this._Competitors = new ModelCollection<CompetitorViewModel>(this, "Competitors");
            this._ChaseTargets = new ModelCollection<ChaseTargetViewModel>(this, "ChaseTargets");
            this._Waypoints = new ModelCollection<UnityEngine.Vector3>(this, "Waypoints");
            this._Scores = new ModelCollection<float>(this, "Scores");
            this._SpawnPoints = new ModelCollection<UnityEngine.Vector3>(this, "SpawnPoints");
            this._Powerups = new ModelCollection<PRallyPowerupViewModel>(this, "Powerups");
        }
        
        /// <summary>
        /// Wraps the target in a new SetTargetCommand on each call. A null argument is passed
        /// through as a null Argument, because nothing here rejects it.
        /// </summary>
        public virtual void ExecuteSetTarget(ChaseTargetViewModel argument) {
            SetTargetCommand casted = new SetTargetCommand();
            casted.Argument = argument;
            this.SetTarget.OnNext(casted);
        }
        
        /// <summary>
        /// Builds a new, empty command on each call, so subscribers never share an instance between
        /// two calls.
        /// </summary>
        public virtual void ExecuteChangeWaypoint() {
            this.ChangeWaypoint.OnNext(new ChangeWaypointCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteChangeWaypoint: a fresh PreSetupCommand goes into the PreSetup
        /// signal.
        /// </summary>
        public virtual void ExecutePreSetup() {
            this.PreSetup.OnNext(new PreSetupCommand());
        }
        
        /// <summary>
        /// Unlike the other Execute methods, this forwards the caller's own command instance
        /// unchanged. The caller has to fill in its fields and keeps a reference to the object the
        /// subscribers receive.
        /// </summary>
        public virtual void Execute(ChangeCarrierCommand argument) {
            this.ChangeCarrier.OnNext(argument);
        }
        
        /// <summary>
        /// Reads keys in the same order Write writes them. For example, a shallow stream yields
        /// eight values: BaseScoreSpeed, ScoreMultiplier, MaxScore, AICount, PowerupsMax,
        /// PowerupSpawnTime, StartWithPowerup and GirlIndex. A deep stream also yields Carrier,
        /// Girl and the three view-model collections in their interleaved positions. Any key added
        /// to one method must be added to the other at the same point.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.BaseScoreSpeed = stream.DeserializeFloat("BaseScoreSpeed");
            // In a shallow read Carrier keeps its current value instead of being cleared.
            if (stream.DeepSerialize) {
                this.Carrier = stream.DeserializeObject<CompetitorViewModel>("Carrier");
            }
            this.ScoreMultiplier = stream.DeserializeFloat("ScoreMultiplier");
            if (stream.DeepSerialize) {
                this.Girl = stream.DeserializeObject<GirlViewModel>("Girl");
            }
            this.MaxScore = stream.DeserializeFloat("MaxScore");
            // The integers go through the int setters with no bounds check, so an out-of-range
            // AICount or GirlIndex in the stream is stored as read.
            this.AICount = stream.DeserializeInt("AICount");
            this.PowerupsMax = stream.DeserializeInt("PowerupsMax");
            this.PowerupSpawnTime = stream.DeserializeFloat("PowerupSpawnTime");
            this.StartWithPowerup = stream.DeserializeBool("StartWithPowerup");
            this.GirlIndex = stream.DeserializeInt("GirlIndex");
            if (stream.DeepSerialize) {
                // Clearing before AddRange replaces the contents instead of appending. Reading the
                // same deep stream twice therefore leaves one copy of each competitor, not two.
                this.Competitors.Clear();
                this.Competitors.AddRange(stream.DeserializeObjectArray<CompetitorViewModel>("Competitors"));
            }
            if (stream.DeepSerialize) {
                this.ChaseTargets.Clear();
                this.ChaseTargets.AddRange(stream.DeserializeObjectArray<ChaseTargetViewModel>("ChaseTargets"));
            }
            if (stream.DeepSerialize) {
                this.Powerups.Clear();
                this.Powerups.AddRange(stream.DeserializeObjectArray<PRallyPowerupViewModel>("Powerups"));
            }
        }
        
        /// <summary>
        /// Calls base.Write first so inherited keys come before these, matching the order in which
        /// Read calls base.Read.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeFloat("BaseScoreSpeed", this.BaseScoreSpeed);
            // The Carrier and Girl references and the three view-model collections are written
            // only in deep mode. This keeps the stream layout in step with the checks in Read.
            if (stream.DeepSerialize) {
                stream.SerializeObject("Carrier", this.Carrier);
            }
            stream.SerializeFloat("ScoreMultiplier", this.ScoreMultiplier);
            if (stream.DeepSerialize) {
                stream.SerializeObject("Girl", this.Girl);
            }
            stream.SerializeFloat("MaxScore", this.MaxScore);
            stream.SerializeInt("AICount", this.AICount);
            stream.SerializeInt("PowerupsMax", this.PowerupsMax);
            stream.SerializeFloat("PowerupSpawnTime", this.PowerupSpawnTime);
            stream.SerializeBool("StartWithPowerup", this.StartWithPowerup);
            stream.SerializeInt("GirlIndex", this.GirlIndex);
            // Waypoints, Scores and SpawnPoints are not written here and not read in Read, so
            // after a Read they keep whatever contents they already had.
            if (stream.DeepSerialize) {
                stream.SerializeArray("Competitors", this.Competitors);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray("ChaseTargets", this.ChaseTargets);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray("Powerups", this.Powerups);
            }
        }
        
        /// <summary>
        /// Registers each signal under its name. ChangeWaypoint and PreSetup are marked with
        /// typeof(void) because their Execute methods take no argument. SetTarget is typed by the
        /// ChaseTargetViewModel it wraps. ChangeCarrier is typed by the command class itself,
        /// because Execute forwards a ready-made command.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SetTarget", this.SetTarget) {
                        ParameterType = typeof(ChaseTargetViewModel),
            });
            list.Add(new ViewModelCommandInfo("ChangeWaypoint", this.ChangeWaypoint) {
                        ParameterType = typeof(void),
            });
            list.Add(new ViewModelCommandInfo("ChangeCarrier", this.ChangeCarrier) {
                        ParameterType = typeof(ChangeCarrierCommand),
            });
            list.Add(new ViewModelCommandInfo("PreSetup", this.PreSetup) {
                        ParameterType = typeof(void),
            });
        }
        
        /// <summary>
        /// Registers the backing fields directly, so these are the objects Bind created and not
        /// what an overridden property might return. By inspection, the first flag is true exactly
        /// for entries holding view models (Carrier, Girl, Competitors, ChaseTargets, Powerups).
        /// The second flag is true exactly for the six collections. The last two flags are false
        /// everywhere.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._BaseScoreSpeedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CarrierProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScoreMultiplierProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GirlProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MaxScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AICountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PowerupsMaxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PowerupSpawnTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StartWithPowerupProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GirlIndexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Competitors, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._ChaseTargets, true, true, false, false));
            // Waypoints, Scores and SpawnPoints hold plain Vector3 or float values, so their first
            // flag is false even though they are collections.
            list.Add(new ViewModelPropertyInfo(this._Waypoints, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Scores, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._SpawnPoints, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Powerups, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type with no members of its own. Everything it exposes comes from
    /// PRallyGameCoreViewModelBase, and its constructor only forwards the aggregator.
    /// </summary>
    public class PRallyGameCoreViewModel : PRallyGameCoreViewModelBase {
        
        public PRallyGameCoreViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
