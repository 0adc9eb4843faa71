/*
 * Provides the base view for a start button that drives the game core view model. On
 * initialization it copies serialized scoring, AI, powerup and girl settings into a
 * PRallyGameCoreViewModel, resolving view references to their view models. Bind adds no
 * subscriptions of its own. The Execute methods publish game-flow commands (setup, start, pause,
 * finish, reload, exit and others) on the core's command streams with the core as Sender. They
 * read the PRallyGameCore property, so they need a PRallyGameCoreViewModel attached first.
 */
namespace Draterex
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// The fields here are only read during InitializeViewModel, so editing them later in play
    /// changes nothing on an already initialized view model.
    /// </summary>
    public class StartButtonViewBase : uFrame.MVVM.ViewBase
    {
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public float _BaseScoreSpeed;
        
        /// <summary>
        /// This holds a view reference, not a view model. It is resolved during initialization, and
        /// if the resolved view model is not a CompetitorViewModel, Carrier becomes null.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _Carrier;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public float _ScoreMultiplier;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _Girl;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public float _MaxScore;
        
        /// <summary>
        /// This integer is copied into the view model as-is. No range check happens here, so zero
        /// or negative values pass straight through.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _AICount;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _PowerupsMax;
        
        /// <summary>
        /// This float is likewise copied without validation, so whatever spawn timing is used
        /// depends entirely on how the view model reads it.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public float _PowerupSpawnTime;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _StartWithPowerup;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _GirlIndex;
        
        /// <summary>
        /// This returns a fixed string instead of the base default, so every instance of this view
        /// reports the same identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return "PRallyGameCore";
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PRallyGameCoreViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast throws InvalidCastException if another view model type is attached. With
        /// none attached, it yields null, and the Execute methods then throw
        /// NullReferenceException.
        /// </summary>
        public PRallyGameCoreViewModel PRallyGameCore
        {
            get
            {
                return ((PRallyGameCoreViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // The base runs first, and the serialized values are assigned after it, so they take
            // precedence for these properties.
            base.InitializeViewModel(model);
            var viewModel = ((PRallyGameCoreViewModel)(model));
            viewModel.BaseScoreSpeed = _BaseScoreSpeed;
            viewModel.Carrier = _Carrier == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Carrier) as CompetitorViewModel;
            viewModel.ScoreMultiplier = _ScoreMultiplier;
            // Girl is resolved the same way as Carrier: a null reference or a non-GirlViewModel
            // result both leave Girl null, while GirlIndex below is copied independently of it.
            viewModel.Girl = _Girl == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Girl) as GirlViewModel;
            viewModel.MaxScore = _MaxScore;
            viewModel.AICount = _AICount;
            viewModel.PowerupsMax = _PowerupsMax;
            viewModel.PowerupSpawnTime = _PowerupSpawnTime;
            viewModel.StartWithPowerup = _StartWithPowerup;
            viewModel.GirlIndex = _GirlIndex;
        }
        
        public override void Bind()
        {
            // This only defers to the base. Unlike the competitor view, it subscribes no property
            // or command hooks, so subclasses must bind anything they need themselves.
            base.Bind();
        }
        
        /// <summary>
        /// Each parameterless overload creates a new command carrying only Sender, so calling
        /// ExecuteStartGame twice publishes two distinct commands.
        /// </summary>
        public virtual void ExecuteChangeWaypoint()
        {
            PRallyGameCore.ChangeWaypoint.OnNext(new ChangeWaypointCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecutePreSetup()
        {
            PRallyGameCore.PreSetup.OnNext(new PreSetupCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteStartGame()
        {
            PRallyGameCore.StartGame.OnNext(new StartGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecutePauseGame()
        {
            PRallyGameCore.PauseGame.OnNext(new PauseGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteUnpauseGame()
        {
            PRallyGameCore.UnpauseGame.OnNext(new UnpauseGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteFinishGame()
        {
            PRallyGameCore.FinishGame.OnNext(new FinishGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteReloadGame()
        {
            PRallyGameCore.ReloadGame.OnNext(new ReloadGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteSetupGame()
        {
            PRallyGameCore.SetupGame.OnNext(new SetupGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        public virtual void ExecuteExitGame()
        {
            PRallyGameCore.ExitGame.OnNext(new ExitGameCommand() {
                        Sender = PRallyGameCore,});
        }
        
        /// <summary>
        /// Overloads taking a command replace its Sender with the current core view model before
        /// publishing. Any Sender the caller set is lost, and the caller's object is modified.
        /// </summary>
        public virtual void ExecuteSetTarget(SetTargetCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.SetTarget.OnNext(command);
        }
        
        public virtual void ExecuteChangeWaypoint(ChangeWaypointCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.ChangeWaypoint.OnNext(command);
        }
        
        public virtual void ExecuteChangeCarrier(ChangeCarrierCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.ChangeCarrier.OnNext(command);
        }
        
        public virtual void ExecutePreSetup(PreSetupCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.PreSetup.OnNext(command);
        }
        
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.StartGame.OnNext(command);
        }
        
        public virtual void ExecutePauseGame(PauseGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.PauseGame.OnNext(command);
        }
        
        public virtual void ExecuteUnpauseGame(UnpauseGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.UnpauseGame.OnNext(command);
        }
        
        public virtual void ExecuteFinishGame(FinishGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.FinishGame.OnNext(command);
        }
        
        public virtual void ExecuteReloadGame(ReloadGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.ReloadGame.OnNext(command);
        }
        
        public virtual void ExecuteSetupGame(SetupGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.SetupGame.OnNext(command);
        }
        
        public virtual void ExecuteExitGame(ExitGameCommand command)
        {
            command.Sender = PRallyGameCore;
            PRallyGameCore.ExitGame.OnNext(command);
        }
        
        /// <summary>
        /// This wraps the target in a new SetTargetCommand. Passing null still publishes a command,
        /// with a null Argument.
        /// </summary>
        public virtual void ExecuteSetTarget(ChaseTargetViewModel arg)
        {
            PRallyGameCore.SetTarget.OnNext(new SetTargetCommand() {
                        Sender = PRallyGameCore, Argument = arg,});
        }
    }
}
