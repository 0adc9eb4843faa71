/*
 * Drives a Rigidbody car through a VehicleParent using the values in its Car view model.
 * FixedUpdate copies the body velocity into the model. While OnCarDrive has set the drive flag, it
 * also feeds the model's Direction, a smoothed Turn and the brake to the vehicle on each physics
 * step. Two stuck checks, one in FixedUpdate and one in CollisionStay, push the car back and up
 * when it stays slow too long. A short reverse pulse frees it when it stalls while going forward.
 * Burden and speed boosts scale the third gear of the transmission from the ratio captured in
 * Awake.
 */
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using UniRx;
using Invert.StateMachine;
namespace Draterex
{
    public class CarView : CarViewBase 
    {
        [Inject]
        public ValueLoaderService ValueLoaderService;
		/// <summary>
		/// Set by OnCarDrive and cleared by OnCarIdle; FixedUpdate only passes controls to the
		/// vehicle while it is true.
		/// </summary>
		private bool _drive;
        public float wheelTurnSpeed = 3;
        private Rigidbody _body;
        private float _maxHealth;
        private bool _collisionCooldown = false;
        private float _upsideDownTimer = 0;
        public float direction = 1;
        public float stationarySpeedLimit = 1f;
        /// <summary>
        /// Seconds left before CollisionStay unsticks the car. It counts down from 1.5 and returns
        /// to 1.5 when the car moves at 1 or more, or after it fires.
        /// </summary>
        private float _wallStuckTimer = 1.5f;
        /// <summary>
        /// Time.timeSinceLevelLoad at the previous slow CollisionStay call, or 0 when no slow
        /// streak is running.
        /// </summary>
        private float _wallStuckTime;
        private float _turn;
        private float _acceleration;
        /// <summary>
        /// Passed to VehicleParent.SetBrake each step; set to 1 during the stall reverse pulse and
        /// back to 0 by DirectionForward.
        /// </summary>
        public float brake = 0;
        private float stationaryTimer = 0;
        private Transform frontCollider;
        private Transform backCollider;
        private Transform undersideCollider;
        private Transform topCollider;
        private Transform rightCollider;
        private Transform leftCollider;
        public float speedBoostMultiplier = 0.8f;
        private float speedMultiplier = 1f;
        public float speedBoostTime = 2f;
        public float carryBurdenMultiplier = 1.3f;
        /// <summary>
        /// 1 normally and carryBurdenMultiplier while carrying; SetGearRatio multiplies it with
        /// speedMultiplier.
        /// </summary>
        private float burdenMultiplier = 1f;
        public bool debug;


        public void Awake()
        {
            // Awake needs a Rigidbody and a VehicleParent on this object, and a
            // GearboxTransmission with at least three gears below it.
            _body = GetComponent<Rigidbody>();

            vp = GetComponent<VehicleParent>();

			// The engine stays off until OnCarDrive, so the stuck check in FixedUpdate, which
			// requires ignition, does not run on a parked car.
			vp.engine.ignition = false;

			transmission = GetComponentInChildren<GearboxTransmission>();

			// Unscaled third-gear ratio. SetGearRatio always multiplies from this base, so
			// repeated boosts or burden changes do not compound.
			gearRatio = transmission.gears[2].ratio;

            frontCollider = this.transform;
        }

        /// <summary>
        /// Invoked 0.5 s after the stall reverse pulse starts; it restores forward drive and
        /// releases the brake.
        /// </summary>
        private void DirectionForward()
        {
            Car.Direction = 1f;
            brake = 0;
        }

		private float _stuckTimer;
		private VehicleParent vp;
		private GearboxTransmission transmission;
		private float gearRatio;

		private void FixedUpdate()
        {
            Car.Velocity = _body.velocity;

            var stationary = Car.Velocity.magnitude < stationarySpeedLimit;

            // Any slow movement with the engine on counts here, whatever the drive flag says.
            // After more than 2 s of accumulated fixed steps the car is kicked back and up and the
            // timer restarts; moving faster resets it.
            if (stationary && vp.engine.ignition)
            {
                _stuckTimer += Time.fixedDeltaTime;

                if (_stuckTimer > 2)
                {
                    CarPushBack();
                    CarJump();
                    _stuckTimer = 0;
                }
            }
            else
            {
                _stuckTimer = 0;
            }

            if (_drive)
            {
                if (Car != null)
                {
                    // Eases toward the requested turn at 10 units per second, so a swing from -1
                    // to 1 takes 0.2 s.
                    _turn = Mathf.MoveTowards(_turn, Car.Turn, Time.fixedDeltaTime * 10f);

                    // Only a car trying to go forward while stalled reverses. After 0.5 s of slow
                    // steps, Direction switches to -1 with full brake, and DirectionForward undoes
                    // this 0.5 s later. Example: with 0.02 s fixed steps the pulse starts after
                    // roughly 26 consecutive slow steps.
                    if (stationary && Car.Direction > 0 )
                    {
                        stationaryTimer += Time.fixedDeltaTime;

                        if (stationaryTimer > 0.5f)
                        {
                            stationaryTimer = 0;
                            Car.Direction = -1;
                            brake = 1;
                            Invoke("DirectionForward", 0.5f);

                        }
                    }
                    else
                    {
                        stationaryTimer = 0;
                    }


                    if (vp != null)
                    {
                        // Direction doubles as the accelerator input, so -1 drives in reverse.
                        vp.SetAccel(Car.Direction);
                        vp.SetBrake(brake);
                        vp.SetSteer(_turn);
                    }
                }

            }
        }

        private bool CheckObstacle()
        {
            RaycastHit hit;
            Ray ray = new Ray(transform.position + new Vector3(0, 0, 1), transform.forward);
            bool isStuck = Physics.Raycast(ray, out hit, 3);

            if (isStuck && hit.transform.CompareTag("Building"))
            {
                return true;
            }

            return false;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            _body.Sleep();
            _body.velocity = Vector3.zero;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        private void OnCollisionEnter(Collision col)
        {
            
        }


        private void OnCollisionStay(Collision coll)
        {
        }

        /// <summary>
        /// Public rather than a Unity message, so its callers decide when it runs; ownCollider is
        /// not read. It unsticks the car once a streak of slow calls adds up to 1.5 s of level
        /// time.
        /// </summary>
        public void CollisionStay(Transform ownCollider)
        {
            if ( Car != null)
            {
                if(debug) Debug.Log("Velocity: " + _body.velocity.magnitude);
                if (_body.velocity.magnitude < 1f)
                {
                    if (_wallStuckTime == 0)
                    {
                        _wallStuckTime = Time.timeSinceLevelLoad;
                    }

                    // Subtracts the time since the previous slow call. The first call of a streak
                    // sets the mark to now, so it subtracts nothing. Example: slow calls at 10.0,
                    // 10.5, 11.0 and 11.6 s take the timer through 1.5, 1.0, 0.5 and -0.1, and the
                    // last call fires the push and jump.
                    _wallStuckTimer -= Time.timeSinceLevelLoad - _wallStuckTime;
                    _wallStuckTime = Time.timeSinceLevelLoad;

                    if( _wallStuckTimer <= 0f)
                    {
                        CarPushBack();
                        CarJump();
                        _wallStuckTimer = 1.5f;
                    }
                }
                else
                {
                    _wallStuckTimer = 1.5f;
                    _wallStuckTime = 0f;
                }
            }
        }
        

        private void CarJump()
        {
            // VelocityChange ignores mass, so every car gets the same added speed.
            _body.AddForce(transform.up * 10f, ForceMode.VelocityChange);
        }

        private void CarPushBack()
        {
            // Adds 20 units per second of instant backward speed, using the same mass-independent
            // mode as CarJump.
            _body.AddForce(-transform.forward * 20f, ForceMode.VelocityChange);
        }

        public override void HealthChanged(float arg1)
        {
            
        }

        public override void StateChanged(State arg1)
        {
            base.StateChanged(arg1);
        }

        public override void TurnChanged(float arg1)
        {
           
        }

        public override void ResetExecuted(ResetCommand command)
        {
           
        }

        public override void DespawnExecuted(DespawnCommand command)
        {
            // Despawn removes the whole object; DestroyExecuted only stops the car and plays
            // effects.
            Destroy(gameObject);
        }

        public override void DestroyExecuted(DestroyCommand command)
        {
            // Stops the car through its model, then plays the explosion sound and spawns a pooled
            // particle at the car's position.
            Car.Stop.Publish(new StopCommand());
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Explosion");

            PathologicalGames.PoolManager.Pools["Particles"].Spawn("Explosion2", transform.position, Quaternion.identity);
        }

        public void ResetExecuted()
        {

        }
        public override void ReloadValuesExecuted(ReloadValuesCommand command)
        {
            // The service is reset first, then the loader, if bound, applies the car values again.
            this.ValueLoaderService.Reset();
            if (CarValuesLoader != null)
            {
                CarValuesLoader.SetCarValues();
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Applies loaded car values once the kernel is ready; skipped when no values loader is
            // bound.
            if (CarValuesLoader != null)
            {
                CarValuesLoader.SetCarValues();
            }
        }

        public override void OnCarIdle()
        {
            base.OnCarIdle();
            _drive = false;
            vp.engine.ignition = false;
        }
        public override void OnCarDrive()
        {
            base.OnCarDrive();
            _drive = true;
            if ( _body != null)
            {
                // Gravity is switched on when driving starts.
                _body.useGravity = true;
            }

			vp.engine.ignition = true;
		}

        private void CanCollide()
        {
            _collisionCooldown = false;
        }


        public override void BurdenedChanged(bool arg1)
        {
            if (arg1)
            {
                burdenMultiplier = carryBurdenMultiplier;
            }
            else
            {
                burdenMultiplier = 1f;
            }

            SetGearRatio();
        }


		private void SetGearRatio()
		{
			// Does nothing when no transmission was found.
			if (transmission == null)
				return;

            // Scales third gear by both multipliers. Example: carrying (1.3) with no boost gives
            // 1.3 times the base ratio and maxRPM 960 / 1.3 ≈ 738. A boost multiplier of 0.8 while
            // carrying gives 1.04 times the ratio and maxRPM ≈ 923.
            transmission.gears[2].ratio = gearRatio* burdenMultiplier * speedMultiplier;
			transmission.gears[2].maxRPM = 960 / (burdenMultiplier * speedMultiplier);
		}

        public override void SpeedBoostExecuted(SpeedBoostCommand command)
        {
            // Replaces, rather than multiplies, the current speed multiplier, then reapplies the
            // gear ratio with it.
            speedMultiplier = command.Boost;
            SetGearRatio();
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtTransform("SpeedBoost", transform);

            // After Duration seconds the multiplier returns to 1 and the gear is rescaled. The
            // subscription is disposed with the game object.
            Observable.Timer(TimeSpan.FromSeconds(command.Duration)).Subscribe(_ =>
            {
                speedMultiplier = 1f;
                SetGearRatio();
            }).DisposeWith(this.gameObject);


        }
    }
}
