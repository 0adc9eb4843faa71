/*
 * Ties the rally game core's Unity object to a PRallyGameCoreViewModel. InitializeViewModel seeds
 * the scoring, AI, powerup and girl settings from the inspector after the GameCore layer has run,
 * resolving the Carrier and Girl view references to their view models. Bind then subscribes
 * handlers to waypoint changes, the carrier property, the ChaseTargets and Powerups collections
 * and the PreSetup command, each behind its own _Bind flag. The Execute methods push commands into
 * the model's streams with Sender set to the bound game core.
 */
using Invert.StateMachine;
using System;
using Draterex;
using Invert.Common;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.Serialization;

	namespace Draterex
	{
		public class PRallyGameCoreViewBase : GameCoreView
		{
			[UFGroup("View Model Properties")][SerializeField][HideInInspector] public float _BaseScoreSpeed;
			/// <summary>
			/// Scene view references. InitializeViewModel stores their view models on the model,
			/// not the views.
			/// </summary>
			[SerializeField][HideInInspector][UFGroup("View Model Properties")] public ViewBase _Carrier;
			[HideInInspector][SerializeField][UFGroup("View Model Properties")] public float _ScoreMultiplier;
			[HideInInspector][UFGroup("View Model Properties")][SerializeField] public ViewBase _Girl;
			[SerializeField][HideInInspector][UFGroup("View Model Properties")] public float _MaxScore;
			[SerializeField][UFGroup("View Model Properties")][HideInInspector] public int _AICount;
			[UFGroup("View Model Properties")][HideInInspector][SerializeField] public int _PowerupsMax;
			[UFGroup("View Model Properties")][HideInInspector][SerializeField] public float _PowerupSpawnTime;
			[UFGroup("View Model Properties")][SerializeField][HideInInspector] public bool _StartWithPowerup;
			[SerializeField][UFGroup("View Model Properties")][HideInInspector] public int _GirlIndex;
			/// <summary>
			/// Handed to BindProperty for the Carrier binding. FormerlySerializedAs maps data saved
			/// under the listed name onto this field.
			/// </summary>
			[SerializeField][HideInInspector][UFGroup("Carrier")][FormerlySerializedAs("_CarrieronlyWhenChanged")] protected bool _CarrierOnlyWhenChanged;

			[HideInInspector][UFToggleGroup("ChangeWaypoint")] public bool _BindChangeWaypoint = true;
			[HideInInspector][UFToggleGroup("Carrier")] public bool _BindCarrier = true;
			[HideInInspector][UFToggleGroup("ChaseTargets")] public bool _BindChaseTargets = true;
			[HideInInspector][UFToggleGroup("Powerups")] public bool _BindPowerups = true;
			[UFToggleGroup("PreSetup")][HideInInspector] public bool _BindPreSetup = true;

			/// <summary>
			/// Returns a fixed identifier rather than deferring to base, unlike the car and
			/// chase-target views.
			/// </summary>
			public override string DefaultIdentifier
			{
				get { return "PRallyGameCore"; }
			}

			public override Type ViewModelType
			{
				get { return typeof(PRallyGameCoreViewModel); }
			}

			/// <summary>
			/// Recast on every access. It is null before binding and throws InvalidCastException if
			/// the bound model is of another type.
			/// </summary>
			public PRallyGameCoreViewModel PRallyGameCore
			{
				get { return (PRallyGameCoreViewModel)ViewModelObject; }
			}

			protected override void InitializeViewModel (ViewModel model)
			{
				base.InitializeViewModel (model);
				var concreteModel = (PRallyGameCoreViewModel)model;
				concreteModel.BaseScoreSpeed = this._BaseScoreSpeed;
				// The as casts turn a view whose model has the wrong type into null, the same
				// result as an unassigned reference.
				concreteModel.Carrier = _Carrier == null ? null : ViewService.FetchViewModel(_Carrier) as CompetitorViewModel;
				concreteModel.ScoreMultiplier = this._ScoreMultiplier;
				concreteModel.Girl = _Girl == null ? null : ViewService.FetchViewModel(_Girl) as GirlViewModel;
				concreteModel.MaxScore = this._MaxScore;
				concreteModel.AICount = this._AICount;
				concreteModel.PowerupsMax = this._PowerupsMax;
				concreteModel.PowerupSpawnTime = this._PowerupSpawnTime;
				concreteModel.StartWithPowerup = this._StartWithPowerup;
				concreteModel.GirlIndex = this._GirlIndex;
			}

			public override void Bind ()
			{
				base.Bind ();

				if(_BindChangeWaypoint)
				{
					this.BindCommandExecuted(PRallyGameCore.ChangeWaypoint,ChangeWaypointExecuted);
				}


				if(_BindCarrier)
				{
					this.BindProperty(PRallyGameCore.CarrierProperty,CarrierChanged,this._CarrierOnlyWhenChanged);
				}


				if(_BindChaseTargets)
				{
					// Collection bindings call the OnAdd handler for each item added to the list
					// and the OnRemove handler for each item removed.
					this.BindCollection(PRallyGameCore.ChaseTargets,ChaseTargetsOnAdd,ChaseTargetsOnRemove);
				}


				if(_BindPowerups)
				{
					this.BindCollection(PRallyGameCore.Powerups,PowerupsOnAdd,PowerupsOnRemove);
				}


				if(_BindPreSetup)
				{
					this.BindCommandExecuted(PRallyGameCore.PreSetup,PreSetupExecuted);
				}
			}

			/// <summary>
			/// Empty hooks for subclasses, reached only through the bindings enabled in Bind.
			/// </summary>
			public virtual void ChangeWaypointExecuted (ChangeWaypointCommand command)
			{
			}

			public virtual void CarrierChanged (CompetitorViewModel arg1)
			{
			}

			public virtual void ChaseTargetsOnAdd (ChaseTargetViewModel arg1)
			{
			}

			public virtual void ChaseTargetsOnRemove (ChaseTargetViewModel arg1)
			{
			}

			public virtual void PowerupsOnAdd (PRallyPowerupViewModel arg1)
			{
			}

			public virtual void PowerupsOnRemove (PRallyPowerupViewModel arg1)
			{
			}

			public virtual void PreSetupExecuted (PreSetupCommand command)
			{
			}

			public virtual void ExecuteChangeWaypoint()
			{
				PRallyGameCore.ChangeWaypoint.OnNext(new ChangeWaypointCommand() { Sender = PRallyGameCore });
			}

			public virtual void ExecutePreSetup()
			{
				PRallyGameCore.PreSetup.OnNext(new PreSetupCommand() { Sender = PRallyGameCore });
			}

			/// <summary>
			/// Command-taking overloads replace the caller's Sender with PRallyGameCore before
			/// OnNext. SetTarget and ChangeCarrier have no parameterless form.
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

			/// <summary>
			/// Wraps a chase target as the SetTarget command's Argument. A null target is passed
			/// through unchanged.
			/// </summary>
			public virtual void ExecuteSetTarget(ChaseTargetViewModel arg)
			{
				PRallyGameCore.SetTarget.OnNext(new SetTargetCommand() { Sender = PRallyGameCore, Argument = arg });
			}
		}
	}
