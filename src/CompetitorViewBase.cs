/*
 * Connects a competitor's view model to a Unity component in three steps. Inspector-serialized
 * values seed the view model when it is initialized. Bind then subscribes overridable handlers to
 * selected properties, commands and the in-range collection. The Execute methods push commands
 * back into the view model's command streams. Every member that touches the model goes through the
 * Competitor property, so a CompetitorViewModel must already be attached before Bind or any
 * Execute call runs. Subclasses supply behaviour by overriding the empty handlers, and the
 * per-binding bool fields decide which of those handlers get wired at all.
 */
namespace Draterex
{
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using Draterex;

    public class CompetitorViewBase : ViewBase
    {
        /// <summary>
        /// Cached component reference. It can be assigned in the inspector; otherwise it is filled
        /// on the first read of the CompetitorAIMovement property.
        /// </summary>
        [SerializeField]
        private CompetitorAIMovement _CompetitorAIMovement;
        /// <summary>
        /// Seed values copied into the view model by InitializeViewModel. The ViewBase fields hold
        /// views, and InitializeViewModel resolves each one to that view's view model rather than
        /// storing the view.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Car;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _AIEnabled;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Target;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public CompetitorColor _Color;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsCarrying;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Powerup;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _Targeted;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _Decal;
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the third argument of the matching BindProperty
        /// or BindStateProperty call in Bind. FormerlySerializedAs makes Unity load values saved
        /// under the listed field name into this field.
        /// </summary>
        [UFGroup("AIEnabled")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_AIEnabledonlyWhenChanged")]
        protected bool _AIEnabledOnlyWhenChanged = false;
        [UFGroup("Target")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_TargetonlyWhenChanged")]
        protected bool _TargetOnlyWhenChanged = false;
        [UFGroup("Color")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_ColoronlyWhenChanged")]
        protected bool _ColorOnlyWhenChanged = false;
        [UFGroup("Powerup")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_PoweruponlyWhenChanged")]
        protected bool _PowerupOnlyWhenChanged = false;
        [UFGroup("Targeted")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_TargetedonlyWhenChanged")]
        protected bool _TargetedOnlyWhenChanged = false;
        [UFGroup("IsCarrying")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IsCarryingonlyWhenChanged")]
        protected bool _IsCarryingOnlyWhenChanged = false;
        /// <summary>
        /// Each _Bind flag gates exactly one subscription in Bind. All default to true. Setting one
        /// to false leaves the matching handler uncalled even if a subclass overrides it, and
        /// changing the flag after Bind has run has no effect on existing subscriptions.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("AIEnabled")]
        public bool _BindAIEnabled = true;
        [HideInInspector]
        [UFToggleGroup("Target")]
        public bool _BindTarget = true;
        [HideInInspector]
        [UFToggleGroup("SetWayPoint")]
        public bool _BindSetWayPoint = true;
        [HideInInspector]
        [UFToggleGroup("Color")]
        public bool _BindColor = true;
        [HideInInspector]
        [UFToggleGroup("DespawnCompetitor")]
        public bool _BindDespawnCompetitor = true;
        [HideInInspector]
        [UFToggleGroup("StealTarget")]
        public bool _BindStealTarget = true;
        [HideInInspector]
        [UFToggleGroup("ForcePush")]
        public bool _BindForcePush = true;
        [HideInInspector]
        [UFToggleGroup("StealAttempt")]
        public bool _BindStealAttempt = true;
        [HideInInspector]
        [UFToggleGroup("Powerup")]
        public bool _BindPowerup = true;
        [HideInInspector]
        [UFToggleGroup("CompetitorsInRange")]
        public bool _BindCompetitorsInRange = true;
        [HideInInspector]
        [UFToggleGroup("Targeted")]
        public bool _BindTargeted = true;
        [HideInInspector]
        [UFToggleGroup("IsCarrying")]
        public bool _BindIsCarrying = true;
        [HideInInspector]
        [UFToggleGroup("ActivatePowerup")]
        public bool _BindActivatePowerup = true;
        [HideInInspector]
        [UFToggleGroup("Teleport")]
        public bool _BindTeleport = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Declares the view model type this view works with. The Competitor property casts
        /// ViewModelObject to this same type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(CompetitorViewModel);
            }
        }

        /// <summary>
        /// This is a direct cast, so an attached view model of another type throws
        /// InvalidCastException. With no view model attached it returns null, so any member access
        /// through it throws NullReferenceException.
        /// </summary>
        public CompetitorViewModel Competitor
        {
            get
            {
                return ((CompetitorViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// When no component has been assigned, the first read calls EnsureComponent on this
        /// GameObject and stores the result in the serialized field. Later reads reuse the stored
        /// reference without another lookup.
        /// </summary>
        public virtual CompetitorAIMovement CompetitorAIMovement
        {
            get
            {
                return _CompetitorAIMovement ?? (_CompetitorAIMovement = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<CompetitorAIMovement>(this.gameObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, and the competitor-specific properties are set on
            // the same model afterwards.
            base.InitializeViewModel(model);
            CompetitorViewModel concreteViewModel = ((CompetitorViewModel)(model));
            // A null _Car gives a null Car. A view whose view model is not a CarViewModel also
            // gives null, because the as-cast yields null instead of throwing. The same holds for
            // Target and Powerup below.
            concreteViewModel.Car = this._Car != null ?  ViewService.FetchViewModel(this._Car) as CarViewModel : null;
            concreteViewModel.AIEnabled = _AIEnabled;
            concreteViewModel.Target = this._Target != null ?  ViewService.FetchViewModel(this._Target) as ChaseTargetViewModel : null;
            concreteViewModel.Color = _Color;
            concreteViewModel.IsCarrying = _IsCarrying;
            concreteViewModel.Powerup = this._Powerup != null ?  ViewService.FetchViewModel(this._Powerup) as PRallyPowerupViewModel : null;
            concreteViewModel.Targeted = _Targeted;
            // Decal is seeded here but has no bind toggle and no change handler in this class.
            concreteViewModel.Decal = _Decal;
        }

        public override void Bind()
        {
            // Base bindings are set up before any of the competitor-specific ones.
            base.Bind();
            #region Binds the AIEnabled
            if ( this._BindAIEnabled)
            {
                // Property binding: AIEnabledChanged receives values of AIEnabledProperty, with
                // _AIEnabledOnlyWhenChanged passed through to BindProperty.
                this.BindProperty<bool>(this.Competitor.AIEnabledProperty, this.AIEnabledChanged, this._AIEnabledOnlyWhenChanged);
            }
            #endregion
            #region Binds the Target
            if ( this._BindTarget)
            {
                this.BindProperty<ChaseTargetViewModel>(this.Competitor.TargetProperty, this.TargetChanged, this._TargetOnlyWhenChanged);
            }
            #endregion
            #region Binds the SetWayPoint
            if ( this._BindSetWayPoint)
            {
                // Command bindings route executions of a view-model command to its Executed
                // handler. Seven commands are bound this way: SetWayPoint, DespawnCompetitor,
                // StealTarget, ForcePush, StealAttempt, ActivatePowerup and Teleport.
                // SetChaseTarget, SetAsCarrier and WayPointReached have Execute methods below but
                // no binding here.
                this.BindCommandExecuted<SetWayPointCommand>(this.Competitor.SetWayPoint, this.SetWayPointExecuted);
            }
            #endregion
            #region Binds the Color
            if ( this._BindColor)
            {
                this.BindProperty<CompetitorColor>(this.Competitor.ColorProperty, this.ColorChanged, this._ColorOnlyWhenChanged);
            }
            #endregion
            #region Binds the DespawnCompetitor
            if ( this._BindDespawnCompetitor)
            {
                this.BindCommandExecuted<DespawnCompetitorCommand>(this.Competitor.DespawnCompetitor, this.DespawnCompetitorExecuted);
            }
            #endregion
            #region Binds the StealTarget
            if ( this._BindStealTarget)
            {
                this.BindCommandExecuted<StealTargetCommand>(this.Competitor.StealTarget, this.StealTargetExecuted);
            }
            #endregion
            #region Binds the ForcePush
            if ( this._BindForcePush)
            {
                this.BindCommandExecuted<ForcePushCommand>(this.Competitor.ForcePush, this.ForcePushExecuted);
            }
            #endregion
            #region Binds the StealAttempt
            if ( this._BindStealAttempt)
            {
                this.BindCommandExecuted<StealAttemptCommand>(this.Competitor.StealAttempt, this.StealAttemptExecuted);
            }
            #endregion
            #region Binds the Powerup
            if ( this._BindPowerup)
            {
                this.BindProperty<PRallyPowerupViewModel>(this.Competitor.PowerupProperty, this.PowerupChanged, this._PowerupOnlyWhenChanged);
            }
            #endregion
            #region Binds the CompetitorsInRange
            if ( this._BindCompetitorsInRange)
            {
                // Collection binding: each competitor added to CompetitorsInRange goes to
                // CompetitorsInRangeOnAdd, and each one removed goes to
                // CompetitorsInRangeOnRemove.
                this.BindCollection<CompetitorViewModel>(this.Competitor.CompetitorsInRange, this.CompetitorsInRangeOnAdd, CompetitorsInRangeOnRemove);
            }
            #endregion
            #region Binds the Targeted
            if ( this._BindTargeted)
            {
                this.BindProperty<bool>(this.Competitor.TargetedProperty, this.TargetedChanged, this._TargetedOnlyWhenChanged);
            }
            #endregion
            #region Binds the IsCarrying
            if ( this._BindIsCarrying)
            {
                this.BindProperty<bool>(this.Competitor.IsCarryingProperty, this.IsCarryingChanged, this._IsCarryingOnlyWhenChanged);
            }
            #endregion
            #region Binds the ActivatePowerup
            if ( this._BindActivatePowerup)
            {
                this.BindCommandExecuted<ActivatePowerupCommand>(this.Competitor.ActivatePowerup, this.ActivatePowerupExecuted);
            }
            #endregion
            #region Binds the Teleport
            if ( this._BindTeleport)
            {
                this.BindCommandExecuted<TeleportCommand>(this.Competitor.Teleport, this.TeleportExecuted);
            }
            #endregion
        }
        
        /// <summary>
        /// Empty hooks for subclasses. Each is reached only if its _Bind flag was true when Bind
        /// ran.
        /// </summary>
        public virtual void AIEnabledChanged(bool arg1)
        {
        }
        
        public virtual void TargetChanged(ChaseTargetViewModel arg1)
        {
        }
        
        public virtual void SetWayPointExecuted(SetWayPointCommand command)
        {
        }
        
        public virtual void ColorChanged(CompetitorColor arg1)
        {
        }
        
        public virtual void DespawnCompetitorExecuted(DespawnCompetitorCommand command)
        {
        }
        
        public virtual void StealTargetExecuted(StealTargetCommand command)
        {
        }
        
        public virtual void ForcePushExecuted(ForcePushCommand command)
        {
        }
        
        public virtual void StealAttemptExecuted(StealAttemptCommand command)
        {
        }
        
        public virtual void PowerupChanged(PRallyPowerupViewModel arg1)
        {
        }
        
        public virtual void CompetitorsInRangeOnAdd(CompetitorViewModel arg1)
        {
        }
        
        public virtual void CompetitorsInRangeOnRemove(CompetitorViewModel arg1)
        {
        }
        
        public virtual void TargetedChanged(bool arg1)
        {
        }
        
        public virtual void IsCarryingChanged(bool arg1)
        {
        }
        
        public virtual void ActivatePowerupExecuted(ActivatePowerupCommand command)
        {
        }
        
        public virtual void TeleportExecuted(TeleportCommand command)
        {
        }

        /// <summary>
        /// No-argument Execute methods build a new command with this view's Competitor as Sender
        /// and push it into the view model's command with OnNext.
        /// </summary>
        public virtual void ExecuteDespawnCompetitor()
        {
            this.Competitor.DespawnCompetitor.OnNext(new DespawnCompetitorCommand() {
                    Sender = this.Competitor,
            });
        }
        
        public virtual void ExecuteActivatePowerup()
        {
            this.Competitor.ActivatePowerup.OnNext(new ActivatePowerupCommand() {
                    Sender = this.Competitor,
            });
        }
        
        public virtual void ExecuteStealTarget()
        {
            this.Competitor.StealTarget.OnNext(new StealTargetCommand() {
                    Sender = this.Competitor,
            });
        }
        
        public virtual void ExecuteWayPointReached()
        {
            this.Competitor.WayPointReached.OnNext(new WayPointReachedCommand() {
                    Sender = this.Competitor,
            });
        }
        
        public virtual void ExecuteTeleport()
        {
            this.Competitor.Teleport.OnNext(new TeleportCommand() {
                    Sender = this.Competitor,
            });
        }
        
        /// <summary>
        /// Overloads that take a ready command overwrite its Sender with Competitor before pushing
        /// it, so any Sender the caller set is replaced. Passing a null command throws at the
        /// Sender assignment.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(SetChaseTargetCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.SetChaseTarget.OnNext(command);
        }
        
        public virtual void ExecuteSetWayPoint(SetWayPointCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.SetWayPoint.OnNext(command);
        }
        
        public virtual void ExecuteDespawnCompetitor(DespawnCompetitorCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.DespawnCompetitor.OnNext(command);
        }
        
        public virtual void ExecuteSetAsCarrier(SetAsCarrierCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.SetAsCarrier.OnNext(command);
        }
        
        public virtual void ExecuteActivatePowerup(ActivatePowerupCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.ActivatePowerup.OnNext(command);
        }
        
        public virtual void ExecuteForcePush(ForcePushCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.ForcePush.OnNext(command);
        }
        
        public virtual void ExecuteStealTarget(StealTargetCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.StealTarget.OnNext(command);
        }
        
        public virtual void ExecuteStealAttempt(StealAttemptCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.StealAttempt.OnNext(command);
        }
        
        public virtual void ExecuteWayPointReached(WayPointReachedCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.WayPointReached.OnNext(command);
        }
        
        public virtual void ExecuteTeleport(TeleportCommand command)
        {
            command.Sender = Competitor;
            this.Competitor.Teleport.OnNext(command);
        }
        
        /// <summary>
        /// Argument overloads wrap the given value as the Argument of a new command. There is no
        /// null check, so a null arg is sent as is.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(ChaseTargetViewModel arg)
        {
            this.Competitor.SetChaseTarget.OnNext(new SetChaseTargetCommand() {
                    Sender = this.Competitor,
                    Argument = arg,
            });
        }
        
        /// <summary>
        /// The Vector3 is stored in the command's Argument unchanged.
        /// </summary>
        public virtual void ExecuteSetWayPoint(UnityEngine.Vector3 arg)
        {
            this.Competitor.SetWayPoint.OnNext(new SetWayPointCommand() {
                    Sender = this.Competitor,
                    Argument = arg,
            });
        }
        
        public virtual void ExecuteSetAsCarrier(bool arg)
        {
            this.Competitor.SetAsCarrier.OnNext(new SetAsCarrierCommand() {
                    Sender = this.Competitor,
                    Argument = arg,
            });
        }
        
        /// <summary>
        /// The argument is another competitor's view model, sent with this competitor as Sender.
        /// </summary>
        public virtual void ExecuteStealAttempt(CompetitorViewModel arg)
        {
            this.Competitor.StealAttempt.OnNext(new StealAttemptCommand() {
                    Sender = this.Competitor,
                    Argument = arg,
            });
        }
    }
}
