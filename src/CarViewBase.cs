/*
 * Connects a car's Unity scene object to its CarViewModel in both directions. When the framework
 * creates the model, InitializeViewModel copies the inspector-set starting values into it, after
 * the parent layers have applied theirs. Bind then subscribes the overridable handlers to the
 * model's properties, state and commands, and each subscription is gated by its own _Bind flag. In
 * the other direction, the Execute methods push commands into the model's command streams with
 * Sender set to the bound car. The Car accessor and every Execute method need a bound
 * CarViewModel; otherwise they fail with a null or cast error.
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
    public class CarViewBase : ChaseTargetView
    {
        /// <summary>
        /// Optional inspector reference. When it is left empty, the CarValuesLoader property fills
        /// it on first access.
        /// </summary>
        [SerializeField]
        private CarValuesLoader _CarValuesLoader;

        /// <summary>
        /// Starting values for the view model, copied once in InitializeViewModel. They are hidden
        /// from Unity's default inspector, and UFGroup groups them under a named heading instead.
        /// </summary>
        [SerializeField][HideInInspector][UFGroup("View Model Properties")] public float _Health;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public float _Acceleration;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public float _TopSpeed;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public float _Turn;
        /// <summary>
        /// Reference to another view in the scene. The car's Driver becomes that view's view model,
        /// not the view itself.
        /// </summary>
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public ViewBase _Driver;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public float _MaxHealth;
        [SerializeField][HideInInspector][UFGroup("View Model Properties")] public bool _FullControl;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public string _PrefabName;
        [SerializeField][UFGroup("View Model Properties")][HideInInspector] public bool _Burdened;
        [SerializeField][UFGroup("View Model Properties")][HideInInspector] public float _Direction;
        /// <summary>
        /// Per-property options handed to BindProperty in Bind. FormerlySerializedAs lets data
        /// saved under the listed name still load into these fields.
        /// </summary>
        [SerializeField][HideInInspector][UFGroup("Health")][FormerlySerializedAs("_HealthonlyWhenChanged")] protected bool _HealthOnlyWhenChanged;
        [SerializeField][HideInInspector][UFGroup("State")][FormerlySerializedAs("_StateonlyWhenChanged")] protected bool _StateOnlyWhenChanged;
        [SerializeField][HideInInspector][UFGroup("Turn")][FormerlySerializedAs("_TurnonlyWhenChanged")] protected bool _TurnOnlyWhenChanged;
        [SerializeField][HideInInspector][UFGroup("Burdened")][FormerlySerializedAs("_BurdenedonlyWhenChanged")] protected bool _BurdenedOnlyWhenChanged;

        /// <summary>
        /// Each flag turns off one subscription in Bind. All default to true, so every handler is
        /// wired unless its flag is cleared.
        /// </summary>
        [HideInInspector][UFToggleGroup("Health")] public bool _BindHealth = true;
        [HideInInspector][UFToggleGroup("State")] public bool _BindState = true;
        [HideInInspector][UFToggleGroup("Reset")] public bool _BindReset = true;
        [HideInInspector][UFToggleGroup("Despawn")] public bool _BindDespawn = true;
        [HideInInspector][UFToggleGroup("Destroy")] public bool _BindDestroy = true;
        [HideInInspector][UFToggleGroup("Turn")] public bool _BindTurn = true;
        [HideInInspector][UFToggleGroup("HitByCollision")] public bool _BindHitByCollision = true;
        [HideInInspector][UFToggleGroup("ReloadValues")] public bool _BindReloadValues = true;
        [HideInInspector][UFToggleGroup("Burdened")] public bool _BindBurdened = true;
        [HideInInspector][UFToggleGroup("SpeedBoost")] public bool _BindSpeedBoost = true;
        

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        /// <summary>
        /// Tells the framework which view model type to create for this view. The casts in Car and
        /// InitializeViewModel rely on this type.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof(CarViewModel); }
        }

        /// <summary>
        /// Recasts ViewModelObject on each access. It returns null before a model is bound and
        /// throws InvalidCastException if the bound model is not a CarViewModel.
        /// </summary>
        public CarViewModel Car
        {
            get { return (CarViewModel)ViewModelObject; }
        }

        /// <summary>
        /// Resolves the loader lazily. The serialized reference wins; otherwise EnsureComponent
        /// supplies one on this GameObject, and the result is cached in _CarValuesLoader so later
        /// calls skip the lookup.
        /// </summary>
        public virtual CarValuesLoader CarValuesLoader
        {
            get { return _CarValuesLoader ?? (_CarValuesLoader = gameObject.EnsureComponent<CarValuesLoader>()); }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            // Runs first so the parent layers set their own fields before the car-specific ones
            // below.
            base.InitializeViewModel(model);
            var concreteModel = (CarViewModel)model;
            concreteModel.Health = this._Health;
            concreteModel.Acceleration = this._Acceleration;
            concreteModel.TopSpeed = this._TopSpeed;
            concreteModel.Turn = this._Turn;
            // Driver becomes null when no Driver view is assigned. It is also null when the view's
            // model is not a DriverViewModel, because the as cast yields null.
            concreteModel.Driver = _Driver == null ? null : ViewService.FetchViewModel(_Driver) as DriverViewModel;
            concreteModel.MaxHealth = this._MaxHealth;
            concreteModel.FullControl = this._FullControl;
            concreteModel.PrefabName = this._PrefabName;
            concreteModel.Burdened = this._Burdened;
            concreteModel.Direction = this._Direction;
        }

        public override void Bind()
        {
            // Parent-class subscriptions are set up before the car's own.
            base.Bind();

            if (_BindHealth)
            {
                this.BindProperty(Car.HealthProperty, HealthChanged, this._HealthOnlyWhenChanged);
            }


            if (_BindState)
            {
                // State changes go through BindStateProperty rather than BindProperty.
                // StateChanged below turns them into the OnCarIdle and OnCarDrive hooks.
                this.BindStateProperty(Car.StateProperty, StateChanged, this._StateOnlyWhenChanged);
            }


            if (_BindReset)
            {
                // Each command binding hands the executed command object to its handler.
                this.BindCommandExecuted(Car.Reset, ResetExecuted);
            }


            if (_BindDespawn)
            {
                this.BindCommandExecuted(Car.Despawn, DespawnExecuted);
            }


            if (_BindDestroy)
            {
                this.BindCommandExecuted(Car.Destroy, DestroyExecuted);
            }


            if (_BindTurn)
            {
                this.BindProperty(Car.TurnProperty, TurnChanged, this._TurnOnlyWhenChanged);
            }


            if (_BindHitByCollision)
            {
                this.BindCommandExecuted(Car.HitByCollision, HitByCollisionExecuted);
            }


            if (_BindReloadValues)
            {
                this.BindCommandExecuted(Car.ReloadValues, ReloadValuesExecuted);
            }


            if (_BindBurdened)
            {
                this.BindProperty(Car.BurdenedProperty, BurdenedChanged, this._BurdenedOnlyWhenChanged);
            }


            if (_BindSpeedBoost)
            {
                this.BindCommandExecuted(Car.SpeedBoost, SpeedBoostExecuted);
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called through the Health binding set up in Bind.
        /// </summary>
        public virtual void HealthChanged(float arg1)
        {
        }

        /// <summary>
        /// Dispatches on the runtime type of the new state. CarIdle calls OnCarIdle, CarDrive calls
        /// OnCarDrive, and any other State falls through with no call.
        /// </summary>
        public virtual void StateChanged(State arg1)
        {
            if (arg1 is CarIdle)
            {
                OnCarIdle();
            }
            if (arg1 is CarDrive)
            {
                OnCarDrive();
            }
        }

        public virtual void OnCarIdle()
        {
        }

        public virtual void OnCarDrive()
        {
        }

        /// <summary>
        /// The Executed handlers from here down are empty. Subclasses override the ones whose
        /// bindings stay enabled.
        /// </summary>
        public virtual void ResetExecuted(ResetCommand command)
        {
        }

        public virtual void DespawnExecuted(DespawnCommand command)
        {
        }

        public virtual void DestroyExecuted(DestroyCommand command)
        {
        }

        public virtual void TurnChanged(float arg1)
        {
        }

        public virtual void HitByCollisionExecuted(HitByCollisionCommand command)
        {
        }

        public virtual void ReloadValuesExecuted(ReloadValuesCommand command)
        {
        }

        public virtual void BurdenedChanged(bool arg1)
        {
        }

        public virtual void SpeedBoostExecuted(SpeedBoostCommand command)
        {
        }

        /// <summary>
        /// Parameterless Execute methods build a fresh command with Sender set to Car and push it
        /// into the matching command stream with OnNext.
        /// </summary>
        public virtual void ExecuteDestroy()
        {
            Car.Destroy.OnNext(new DestroyCommand() { Sender = Car });
        }

        public virtual void ExecuteDespawn()
        {
            Car.Despawn.OnNext(new DespawnCommand() { Sender = Car });
        }

        public virtual void ExecuteDrive()
        {
            Car.Drive.OnNext(new DriveCommand() { Sender = Car });
        }

        public virtual void ExecuteStop()
        {
            Car.Stop.OnNext(new StopCommand() { Sender = Car });
        }

        public virtual void ExecuteReset()
        {
            Car.Reset.OnNext(new ResetCommand() { Sender = Car });
        }

        public virtual void ExecuteHitByCollision()
        {
            Car.HitByCollision.OnNext(new HitByCollisionCommand() { Sender = Car });
        }

        public virtual void ExecuteReloadValues()
        {
            Car.ReloadValues.OnNext(new ReloadValuesCommand() { Sender = Car });
        }

        /// <summary>
        /// Overloads that take a command overwrite any Sender the caller set with Car before
        /// pushing it, so the model sees this car as the sender.
        /// </summary>
        public virtual void ExecuteDestroy(DestroyCommand command)
        {
            command.Sender = Car;
            Car.Destroy.OnNext(command);
        }

        public virtual void ExecuteDespawn(DespawnCommand command)
        {
            command.Sender = Car;
            Car.Despawn.OnNext(command);
        }

        public virtual void ExecuteDrive(DriveCommand command)
        {
            command.Sender = Car;
            Car.Drive.OnNext(command);
        }

        public virtual void ExecuteStop(StopCommand command)
        {
            command.Sender = Car;
            Car.Stop.OnNext(command);
        }

        public virtual void ExecuteReset(ResetCommand command)
        {
            command.Sender = Car;
            Car.Reset.OnNext(command);
        }

        public virtual void ExecuteHitByCollision(HitByCollisionCommand command)
        {
            command.Sender = Car;
            Car.HitByCollision.OnNext(command);
        }

        public virtual void ExecuteReloadValues(ReloadValuesCommand command)
        {
            command.Sender = Car;
            Car.ReloadValues.OnNext(command);
        }

        /// <summary>
        /// CarCollision and SpeedBoost are exposed only through these command-taking overloads, so
        /// callers must build the command themselves.
        /// </summary>
        public virtual void ExecuteCarCollision(CarCollisionCommand command)
        {
            command.Sender = Car;
            Car.CarCollision.OnNext(command);
        }

        public virtual void ExecuteSpeedBoost(SpeedBoostCommand command)
        {
            command.Sender = Car;
            Car.SpeedBoost.OnNext(command);
        }
    }
}
