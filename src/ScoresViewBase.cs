/*
 * Presents the PRallyGameCoreViewModel, which holds the game's score settings, spawn settings and
 * lifecycle commands. InitializeViewModel copies the serialized inspector fields into the model.
 * The two view references among them, _Carrier and _Girl, are first resolved to their own view
 * models. Bind subscribes only to the FinishGame command and routes it to an overridable hook. The
 * Execute methods feed commands into the model's command streams, always with the model set as
 * sender; SetTarget can also be given a ChaseTargetViewModel argument.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.Serialization;
namespace Draterex
{
    public partial class ScoresViewBase : uFrame.MVVM.ViewBase  {
        /// <summary>
        /// The View Model Properties fields are copied into PRallyGameCoreViewModel by
        /// InitializeViewModel; _Carrier and _Girl hold views, not view models.
        /// </summary>
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public float _BaseScoreSpeed ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public ViewBase _Carrier ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public float _ScoreMultiplier ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public ViewBase _Girl ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public float _MaxScore ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public int _AICount ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public int _PowerupsMax ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public float _PowerupSpawnTime ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public bool _StartWithPowerup ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public int _GirlIndex ; 

		/// <summary>
		/// FinishGame is the only command this view binds to; clearing this flag means
		/// FinishGameExecuted is never called.
		/// </summary>
		[UFToggleGroup("FinishGame")]
		[UnityEngine.HideInInspector]
		public bool _BindFinishGame = true;
        
        /// <summary>
        /// Returns a constant instead of the base value, so every instance of this view reports the
        /// same identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "PRallyGameCore";
            }
        }
        
		public override System.Type ViewModelType {
			get { return typeof (PRallyGameCoreViewModel); }
		}
		
        
 		public PRallyGameCoreViewModel PRallyGameCore {
			get {
				return ((PRallyGameCoreViewModel)(ViewModelObject));
			}
		}

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
			// The cast throws if the model is of any other type.
			var typed = (PRallyGameCoreViewModel)model;

			typed.BaseScoreSpeed = this._BaseScoreSpeed;

			// An unset _Carrier gives null; otherwise the view model is fetched from the assigned
			// view, and the as cast turns a model of any other type into null instead of an error.
			typed.Carrier = (this._Carrier == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._Carrier) as CompetitorViewModel;

			typed.ScoreMultiplier = this._ScoreMultiplier;

			// The Girl reference follows the same rule, resolving to a GirlViewModel or to null.
			typed.Girl = (this._Girl == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._Girl) as GirlViewModel;

			typed.MaxScore = this._MaxScore;

			typed.AICount = this._AICount;

			typed.PowerupsMax = this._PowerupsMax;

			typed.PowerupSpawnTime = this._PowerupSpawnTime;

			typed.StartWithPowerup = this._StartWithPowerup;

			typed.GirlIndex = this._GirlIndex;

		}

		public override void Bind() {
			base.Bind();

			if (_BindFinishGame)
			{
				// BindCommandExecuted routes executed FinishGame commands to FinishGameExecuted;
				// that hook does nothing here, so a subclass overrides it to react.
				uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<FinishGameCommand>(this, PRallyGameCore.FinishGame, FinishGameExecuted);
			}
		}

		public virtual void FinishGameExecuted(FinishGameCommand command) {
		}

		/// <summary>
		/// Each parameterless Execute method builds a new command with the model as Sender and
		/// pushes it with OnNext; SetTarget and ChangeCarrier have no parameterless form and take a
		/// command or an argument instead.
		/// </summary>
		public virtual void ExecuteChangeWaypoint() {
			PRallyGameCore.ChangeWaypoint.OnNext(new ChangeWaypointCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecutePreSetup() {
			PRallyGameCore.PreSetup.OnNext(new PreSetupCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteStartGame() {
			PRallyGameCore.StartGame.OnNext(new StartGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecutePauseGame() {
			PRallyGameCore.PauseGame.OnNext(new PauseGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteUnpauseGame() {
			PRallyGameCore.UnpauseGame.OnNext(new UnpauseGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteFinishGame() {
			PRallyGameCore.FinishGame.OnNext(new FinishGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteReloadGame() {
			PRallyGameCore.ReloadGame.OnNext(new ReloadGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteSetupGame() {
			PRallyGameCore.SetupGame.OnNext(new SetupGameCommand() {
				Sender = PRallyGameCore				
			});
		}
		
		public virtual void ExecuteExitGame() {
			PRallyGameCore.ExitGame.OnNext(new ExitGameCommand() {
				Sender = PRallyGameCore				
			});
		}


		/// <summary>
		/// The command overloads overwrite whatever Sender the caller set before pushing, so every
		/// command sent from here carries this view's model.
		/// </summary>
		public virtual void ExecuteSetTarget(SetTargetCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.SetTarget.OnNext(command);
		}

		public virtual void ExecuteChangeWaypoint(ChangeWaypointCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.ChangeWaypoint.OnNext(command);
		}

		public virtual void ExecuteChangeCarrier(ChangeCarrierCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.ChangeCarrier.OnNext(command);
		}

		public virtual void ExecutePreSetup(PreSetupCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.PreSetup.OnNext(command);
		}

		public virtual void ExecuteStartGame(StartGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.StartGame.OnNext(command);
		}

		public virtual void ExecutePauseGame(PauseGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.PauseGame.OnNext(command);
		}

		public virtual void ExecuteUnpauseGame(UnpauseGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.UnpauseGame.OnNext(command);
		}

		public virtual void ExecuteFinishGame(FinishGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.FinishGame.OnNext(command);
		}

		public virtual void ExecuteReloadGame(ReloadGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.ReloadGame.OnNext(command);
		}

		public virtual void ExecuteSetupGame(SetupGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.SetupGame.OnNext(command);
		}

		public virtual void ExecuteExitGame(ExitGameCommand command) {
		    command.Sender = this.PRallyGameCore;
			PRallyGameCore.ExitGame.OnNext(command);
		}


		/// <summary>
		/// Wraps arg as the Argument of a new SetTargetCommand; arg is passed through unchecked, so
		/// a null target reaches the stream as null.
		/// </summary>
		public virtual void ExecuteSetTarget(ChaseTargetViewModel arg) {
		PRallyGameCore.SetTarget.OnNext(new SetTargetCommand() {
				Sender = PRallyGameCore ,
				Argument = arg				
			});
		}

    }
}
