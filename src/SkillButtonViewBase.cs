/*
 * Provides the base view for a competitor's skill button. It takes serialized inspector values,
 * including references to other views, and copies them into a CompetitorViewModel when the view
 * model is initialized. Bind optionally subscribes two overridable hooks: one to the Powerup
 * property and one to the ActivatePowerup command. The Execute methods push commands onto the
 * competitor's command streams, stamping the current Competitor as Sender. Everything that reads
 * Competitor depends on ViewModelObject already holding a CompetitorViewModel, so these calls
 * belong after the view model is attached.
 */
namespace Draterex
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// Every Execute overload and the Bind subscriptions go through the Competitor property, so
    /// they all act on whichever view model is attached at the moment of the call.
    /// </summary>
    public class SkillButtonViewBase : uFrame.MVVM.ViewBase
    {
        /// <summary>
        /// This holds a reference to another view rather than to a view model. InitializeViewModel
        /// resolves it to that view's view model and keeps it only if that view model is a
        /// CarViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _Car;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _AIEnabled;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _Target;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public CompetitorColor _Color;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsCarrying;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _Powerup;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _Targeted;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _Decal;
        
        /// <summary>
        /// FormerlySerializedAs lets scenes and prefabs saved under the old field name keep their
        /// value after the rename. When this is true, the Powerup binding skips notifications whose
        /// value has not changed.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PoweruponlyWhenChanged")]
        [UFGroup("Powerup")]
        protected bool _PowerupOnlyWhenChanged;
        
        /// <summary>
        /// When cleared in the inspector, Bind never subscribes PowerupChanged, so an override of
        /// that hook is never called.
        /// </summary>
        [UFToggleGroup("Powerup")]
        [UnityEngine.HideInInspector()]
        public bool _BindPowerup = true;
        
        /// <summary>
        /// When cleared, ActivatePowerupExecuted is not subscribed, but the Execute methods still
        /// publish ActivatePowerup commands.
        /// </summary>
        [UFToggleGroup("ActivatePowerup")]
        [UnityEngine.HideInInspector()]
        public bool _BindActivatePowerup = true;
        
        /// <summary>
        /// This adds nothing to the base identifier and returns it unchanged.
        /// </summary>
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
                return typeof(CompetitorViewModel);
            }
        }
        
        /// <summary>
        /// This uses a direct cast, so a view model of another type throws InvalidCastException. If
        /// no view model is attached, it returns null, and any member access through it then throws
        /// NullReferenceException.
        /// </summary>
        public CompetitorViewModel Competitor
        {
            get
            {
                return ((CompetitorViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // The base initialization runs before the serialized values are copied, so these
            // assignments are the last to touch the listed properties.
            base.InitializeViewModel(model);
            var viewModel = ((CompetitorViewModel)(model));
            // A missing view reference leaves Car null. If the referenced view's view model is
            // some other type, the "as" cast also yields null instead of throwing.
            viewModel.Car = _Car == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Car) as CarViewModel;
            viewModel.AIEnabled = _AIEnabled;
            viewModel.Target = _Target == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Target) as ChaseTargetViewModel;
            viewModel.Color = _Color;
            viewModel.IsCarrying = _IsCarrying;
            viewModel.Powerup = _Powerup == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Powerup) as PRallyPowerupViewModel;
            viewModel.Targeted = _Targeted;
            viewModel.Decal = _Decal;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (this._BindPowerup)
            {
                // The last argument is the serialized only-when-changed flag. With it set,
                // assigning the same powerup twice calls PowerupChanged only once.
                ViewBindings.BindProperty(this, Competitor.PowerupProperty, PowerupChanged, this._PowerupOnlyWhenChanged);
            }
            if (this._BindActivatePowerup)
            {
                // This fires after an ActivatePowerup command has been executed, whether it came
                // from ExecuteActivatePowerup here or from elsewhere on the same view model.
                ViewBindings.BindCommandExecuted(this, Competitor.ActivatePowerup, ActivatePowerupExecuted);
            }
        }
        
        public virtual void PowerupChanged(PRallyPowerupViewModel arg1)
        {
        }
        
        public virtual void ActivatePowerupExecuted(ActivatePowerupCommand command)
        {
        }
        
        /// <summary>
        /// Parameterless overloads build a fresh command whose only set field is Sender, which is
        /// the current Competitor.
        /// </summary>
        public virtual void ExecuteDespawnCompetitor()
        {
            Competitor.DespawnCompetitor.OnNext(new DespawnCompetitorCommand() {
                        Sender = Competitor,});
        }
        
        public virtual void ExecuteActivatePowerup()
        {
            Competitor.ActivatePowerup.OnNext(new ActivatePowerupCommand() {
                        Sender = Competitor,});
        }
        
        public virtual void ExecuteStealTarget()
        {
            Competitor.StealTarget.OnNext(new StealTargetCommand() {
                        Sender = Competitor,});
        }
        
        public virtual void ExecuteWayPointReached()
        {
            Competitor.WayPointReached.OnNext(new WayPointReachedCommand() {
                        Sender = Competitor,});
        }
        
        public virtual void ExecuteTeleport()
        {
            Competitor.Teleport.OnNext(new TeleportCommand() {
                        Sender = Competitor,});
        }
        
        /// <summary>
        /// Overloads that take a command overwrite its Sender with this view's Competitor before
        /// publishing it. This changes the caller's object, so a command reused across views
        /// carries the last view's sender.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(SetChaseTargetCommand command)
        {
            command.Sender = Competitor;
            Competitor.SetChaseTarget.OnNext(command);
        }
        
        public virtual void ExecuteSetWayPoint(SetWayPointCommand command)
        {
            command.Sender = Competitor;
            Competitor.SetWayPoint.OnNext(command);
        }
        
        public virtual void ExecuteDespawnCompetitor(DespawnCompetitorCommand command)
        {
            command.Sender = Competitor;
            Competitor.DespawnCompetitor.OnNext(command);
        }
        
        public virtual void ExecuteSetAsCarrier(SetAsCarrierCommand command)
        {
            command.Sender = Competitor;
            Competitor.SetAsCarrier.OnNext(command);
        }
        
        public virtual void ExecuteActivatePowerup(ActivatePowerupCommand command)
        {
            command.Sender = Competitor;
            Competitor.ActivatePowerup.OnNext(command);
        }
        
        public virtual void ExecuteForcePush(ForcePushCommand command)
        {
            command.Sender = Competitor;
            Competitor.ForcePush.OnNext(command);
        }
        
        public virtual void ExecuteStealTarget(StealTargetCommand command)
        {
            command.Sender = Competitor;
            Competitor.StealTarget.OnNext(command);
        }
        
        public virtual void ExecuteStealAttempt(StealAttemptCommand command)
        {
            command.Sender = Competitor;
            Competitor.StealAttempt.OnNext(command);
        }
        
        public virtual void ExecuteWayPointReached(WayPointReachedCommand command)
        {
            command.Sender = Competitor;
            Competitor.WayPointReached.OnNext(command);
        }
        
        public virtual void ExecuteTeleport(TeleportCommand command)
        {
            command.Sender = Competitor;
            Competitor.Teleport.OnNext(command);
        }
        
        /// <summary>
        /// Argument overloads wrap the value in a new command, so callers need not build one. For
        /// example, ExecuteSetWayPoint(new Vector3(1, 0, 2)) publishes a SetWayPointCommand with
        /// that Argument and Competitor as Sender.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(ChaseTargetViewModel arg)
        {
            Competitor.SetChaseTarget.OnNext(new SetChaseTargetCommand() {
                        Sender = Competitor, Argument = arg,});
        }
        
        public virtual void ExecuteSetWayPoint(UnityEngine.Vector3 arg)
        {
            Competitor.SetWayPoint.OnNext(new SetWayPointCommand() {
                        Sender = Competitor, Argument = arg,});
        }
        
        public virtual void ExecuteSetAsCarrier(bool arg)
        {
            Competitor.SetAsCarrier.OnNext(new SetAsCarrierCommand() {
                        Sender = Competitor, Argument = arg,});
        }
        
        public virtual void ExecuteStealAttempt(CompetitorViewModel arg)
        {
            Competitor.StealAttempt.OnNext(new StealAttemptCommand() {
                        Sender = Competitor, Argument = arg,});
        }
    }
}
