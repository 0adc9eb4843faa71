/*
 * Connects a competitor's view model to its car. On each physics step it sets the car's Turn in
 * one of two ways. With AI steering on, it follows a NavMeshAgent path toward a chased target or
 * waypoint; otherwise it uses the player's horizontal input. A collision with another player
 * records a bump and raises a steal attempt. When carrying then starts, the bump makes the girl
 * fly from the other car to this one instead of appearing at once. Powerups are picked up from
 * triggers, used by a once-per-second AI loop, and shown through sounds and numbered particles. A
 * 0.5 s window started by TeleportExecuted marks which carrying changes belong to a steal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using Invert.StateMachine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using UniRx;

namespace Draterex
{
    public class CompetitorView : CompetitorViewBase 
    {
        /// <summary>
        /// Copied from AIEnabled by AIEnabledChanged; FixedUpdate uses it to choose between path
        /// steering and player input.
        /// </summary>
        private bool _steerAI;
        public NavMeshAgent navAgent;
        public Transform navAgentNextTarget;
        /// <summary>
        /// Holds either the chased target's predicted position or the last waypoint; the waypoint
        /// distance check also reads it.
        /// </summary>
        private Vector3 targetPosition;
        private ChaseTargetViewModel _target;
        private float _angleToTarget;
        private bool _chasing;
        private bool _invulnerable;

        public MeshRenderer carMesh;
        private Rigidbody _body;
        public GameObject targetAura;
        private ParticleGenerator particleGenerator;
        private ColliderProxy colliderProxy;
        public GameObject girlModel;
        private Transform _flyingGirl;
        public float FlyingTime;
        private float _flyingProgress;
        private float _flyingTime;
        public Vector3 girlPositionOffset;
        private Vector3 _girlLaunchPosition;
        public float pushForce = 100f;
        public float pushRadius = 10f;
        public float pushForceModifier = 1f;
        public float stealRadius = 20f;
        public float heightMultiplier = 1f;
        /// <summary>
        /// Set by a qualifying collision. It is cleared at the start of each collision and at the
        /// end of each IsCarryingChanged, so only a carrying change that follows the bump launches
        /// the flying girl.
        /// </summary>
        private bool bump;
        public AnimationCurve girlFlightHeight;
        public bool debug;
        private float _waypointDistance;
        private float _carryTime;
        /// <summary>
        /// True for 0.5 s after TeleportExecuted; IsCarryingChanged uses it to tell steal results
        /// apart.
        /// </summary>
        private bool isStealActive;
        /// <summary>
        /// Set when carrying begins for the player during a steal window. Cleared by the Steal
        /// activation or when the window ends.
        /// </summary>
        private bool stealSuccess;



        [Inject]
        public InputService InputService;

       
        private void Awake()
        {
            colliderProxy = GetComponentInChildren<ColliderProxy>();
            _body = GetComponent<Rigidbody>();
            if (targetAura == null)
            {
                // Falls back to a child named TargetAura when none is assigned; that child must
                // then exist.
                targetAura = transform.FindChild("TargetAura").gameObject;
            }
            particleGenerator = GetComponent<ParticleGenerator>();
        }

        /// <summary>
        /// Set by SetWayPointExecuted. Cleared once the car comes within 20 units of the waypoint,
        /// or when carrying stops.
        /// </summary>
        private bool _checkWaypoint;


        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // Only AI competitors get this loop: a one-second timer repeated until the object is
            // destroyed, so the powerup is checked about once per second. Speed is used at once.
            // Push is used only with a competitor in range, and then with about a 34% chance per
            // check. Steal is used only when some competitor in range is carrying.
            if (Competitor.AIEnabled)
                Observable.Timer(TimeSpan.FromSeconds(1)).RepeatUntilDestroy(gameObject).Subscribe(_ =>
                {
                    if (Competitor.Powerup == null)
                        return;

                    switch (Competitor.Powerup.Type)
                    {
                        case PowerupType.Speed:
                            ExecuteActivatePowerup();
                            break;
                        case PowerupType.Push:
                            if (Competitor.CompetitorsInRange.Count > 0 && UnityEngine.Random.Range(0f, 1f) > 0.66f )
                            {
                                ExecuteActivatePowerup();
                            }
                            break;
                        case PowerupType.Steal:
                            if (Competitor.CompetitorsInRange.FirstOrDefault(comp => comp.IsCarrying) != null)
                            {
                                ExecuteActivatePowerup();
                            }
                            break;
                    }
                });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void AIEnabledChanged(bool arg1)
        {
            _steerAI = arg1;
        }



        void SetInvulnerable()
        {
            _invulnerable = true;

            Invoke("ResetInvulnerable", 1f);
        }

        void ResetInvulnerable()
        {
            _invulnerable = false;
        }

        /// <summary>
        /// A null target stops chasing but leaves targetPosition where it was, so path steering
        /// still heads for the last known point. Naming its own car as the target starts a 1 s
        /// invulnerable spell instead of a chase.
        /// </summary>
        public override void TargetChanged(ChaseTargetViewModel arg1)
        {
            if ( arg1 == null )
            {
                _chasing = false;
                return;
            }

            if (arg1 != Competitor.Car)
            {
                _target = arg1;
                _chasing = true;
            }
            else
            {
                SetInvulnerable();
            }
        }

        public void FixedUpdate()
        {


            if (_steerAI)
            {
                if (_chasing)
                {
                    // Leads the target by one physics step of its velocity. Example: at 20 units
                    // per second and 0.02 s steps, the aim is 0.4 units ahead.
                    targetPosition = _target.Position;

                    targetPosition += _target.Velocity*Time.fixedDeltaTime;
                }

                TargetCheck();

                // Maps the signed angle to a steering value that saturates at 55 degrees. Example:
                // a next corner 30 degrees to the right gives an angle of -30 and a Turn of about
                // 0.55. Multiplying by Direction flips the steer while the car is reversing.
                Competitor.Car.Turn = Mathf.Clamp(-_angleToTarget * 2 /110f, -1f, 1f) * Competitor.Car.Direction;
            }
            else
            {
                if (Competitor != null)
                {
                    // Player steering is digital: any nonzero input becomes -1 or 1.
                    var steer = InputService.GetInput("Player1", "Horizontal");

                    if (steer != 0)
                    {
                        steer = Mathf.Sign(steer);
                    }

                    Competitor.Car.Turn = steer;
                }
            }

            // While a girl is flying, her progress runs from 0 to 1 over FlyingTime seconds.
            if (_flyingGirl != null)
            {
                _flyingTime += Time.fixedDeltaTime;
                _flyingProgress = Mathf.Clamp01(_flyingTime / FlyingTime);
                UpdateFlyingGirlPosition();
            }

            if (_checkWaypoint)
            {
                // Within 20 units the waypoint counts as reached. The flag is cleared first, so
                // ExecuteWayPointReached fires once per waypoint.
                _waypointDistance = (targetPosition - transform.position).magnitude;
                if (_waypointDistance < 20)
                {
                    _checkWaypoint = false;
                    ExecuteWayPointReached();
                }
            }
        }

        private void TargetCheck()
        {
            // The agent is moved onto the car each step, so its path and next corner always start
            // from the car's current position.
            navAgent.destination = targetPosition;
            navAgent.transform.position = transform.position;
            // Signed angle in degrees, about the up axis, between the car's forward direction and
            // the direction to the agent's next corner. It is positive when the corner lies to the
            // left, negative to the right and 0 straight ahead.
            _angleToTarget = Mathf.Atan2(Vector3.Dot(Vector3.up, Vector3.Cross(navAgent.steeringTarget - transform.position, transform.forward)), Vector3.Dot(navAgent.steeringTarget - transform.position, transform.forward)) * Mathf.Rad2Deg;
            navAgentNextTarget.transform.position = navAgent.steeringTarget;

            // make sure the angle is between -180 and 180
            while (_angleToTarget > 180)
            {
                _angleToTarget -= 360;
            }

            while (_angleToTarget < -180)
            {
                _angleToTarget += 360;
            }
        }

        public override void SetWayPointExecuted(SetWayPointCommand command)
        {

            // A waypoint replaces any chase target and arms the distance check in FixedUpdate.
            targetPosition = command.Argument;
            _chasing = false;
            _checkWaypoint = true;
        }

        private void OnCollisionEnter(Collision coll)
        {
            // Cleared on every collision, so an earlier bump is forgotten when a later contact
            // does not qualify.
            bump = false;
            if (coll.gameObject.CompareTag("Player") == false)
                return;

            // Contacts with a relative speed below 3 units per second are ignored.
            if (coll.relativeVelocity.magnitude < 3)
                return;

            var otherComp = coll.transform.GetComponentInParent<CompetitorView>();

            if (otherComp == null || otherComp.Competitor == null)
            {
                return;
            }

            // The flying girl later starts from the other car's position plus this offset.
            _girlLaunchPosition = coll.transform.position + girlPositionOffset;
            bump = true;

            // Raises a steal attempt against the other competitor's view model.
            Competitor.StealAttempt.OnNext(new StealAttemptCommand()
            {
                Argument = otherComp.Competitor
            });
        }

        private void OnTriggerEnter(Collider coll)
        {
            // Only a PowerUp-tagged trigger counts, and only while no powerup is held, so a second
            // pickup is ignored.
            if (!coll.gameObject.CompareTag("PowerUp") || Competitor.Powerup != null)
            {
                return;
            }

            var powerup = coll.GetComponentInParent<PRallyPowerupView>();

            if (powerup != null)
            {
                // Random.Range with int bounds excludes the upper bound, so it picks the enum
                // value 0, 1 or 2.
                powerup.PRallyPowerup.Type = (PowerupType)UnityEngine.Random.Range(0, 3);

                // Push and Steal get their reach here; other types keep whatever Range the powerup
                // already had.
                switch (powerup.PRallyPowerup.Type)
                {
                    case PowerupType.Push:
                        powerup.PRallyPowerup.Range = 20f;
                        break;
                    case PowerupType.Steal:
                        powerup.PRallyPowerup.Range = 25f;
                        break;
                }

                Competitor.Powerup = powerup.PRallyPowerup;
                powerup.ExecutePickUpItem();
                // Only the player hears the pickup sound.
                if (!Competitor.AIEnabled)
                    MasterAudio.PlaySound("PickUpPowerup");
            }
        }

        public override void ColorChanged(CompetitorColor arg1)
        {
            // Builds the material name from the lowercased color, plus a space and the decal
            // number when the decal is not 0. Example: a color named Red with decal 2 loads
            // Materials/car_red 2 from Resources.
            var carColorString = "car_" + arg1.ToString().ToLower();

            if ( Competitor.Decal != 0)
            {
                carColorString += " " + Competitor.Decal.ToString();
            }
            // Renderer.materials returns a copy, so the changed array has to be assigned back to
            // take effect.
            var mats = carMesh.materials;

            mats[0] = Resources.Load<Material>("Materials/" + carColorString);

            carMesh.materials = mats;
        }

        public override void DespawnCompetitorExecuted(DespawnCompetitorCommand command)
        {
            Competitor.Car.Despawn.OnNext(new DespawnCommand());
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        public override void StealAttemptExecuted(StealAttemptCommand command)
        {

        }

        public override void StealTargetExecuted(StealTargetCommand command)
        {
            
        }

        public override void ForcePushExecuted(ForcePushCommand command)
        {
            if (debug) Debug.Log(name + " Force push, direction: " + command.Direction + ", force:" + command.Force);
            // Adds an instant velocity change along the push direction. It is applied at a point
            // 0.2 behind the car along that direction and pushForceModifier above its origin, so
            // the hit can also tip the car.
            _body.AddForceAtPosition(command.Direction.normalized * command.Force, transform.position - command.Direction * 0.2f - new Vector3(0, -pushForceModifier, 0), ForceMode.VelocityChange);
        }

        public override void PowerupChanged(PRallyPowerupViewModel arg1)
        {
            if (arg1 == null)
            {
                // Removes entries from the end, so indexes stay valid while the list shrinks.
                for (int i = Competitor.CompetitorsInRange.Count - 1; i >= 0; i--)
                {
                    Competitor.CompetitorsInRange.RemoveAt(i);
                }
            }
        }

        public override void CompetitorsInRangeOnAdd(CompetitorViewModel arg1)
        {
            // Target marks are shown only for the player. This reads Powerup.Type, so a powerup
            // must be held when a competitor enters range.
            if (Competitor.AIEnabled)
                return;

            switch (Competitor.Powerup.Type)
            {
                case PowerupType.Push:
                    arg1.Targeted = true;
                    break;
                case PowerupType.Steal:
                    if (arg1.IsCarrying)
                    {
                        arg1.Targeted = true;
                    }
                    break;
            }
        }

        public override void CompetitorsInRangeOnRemove(CompetitorViewModel arg1)
        {
            if (Competitor.AIEnabled)
                return;

            if (arg1.Targeted)
            {
                arg1.Targeted = false;
            }
        }

        public override void TargetedChanged(bool arg1)
        {
            targetAura.SetActive(arg1);
        }

        public override void IsCarryingChanged(bool arg1)
        {
            // Particles switch on and off with carrying.
            if (particleGenerator != null)
            {
                particleGenerator.generate = arg1;
            }

            // Losing the girl ends waypoint tracking; inside a steal window it also plays particle
            // 3.
            if (!arg1)
            {
                _checkWaypoint = false;
                if (isStealActive)
                {
                    if (particleGenerator != null)
                    {
                        particleGenerator.GenerateParticle(3);
                    }
                }
            }
            else
            {
                // Carrying restarts the carry timer. For the player, a Carry score of 1 is
                // published, and inside a steal window the steal counts as a success with particle
                // 4.
                _carryTime = 0f;

                if (!Competitor.AIEnabled)
                {
                    Publish(new ScoreEvent()
                    {
                        Owner = Competitor.Identifier,
                        Tag = "Carry",
                        Count = 1
                    });

                        if (isStealActive)
                        {
                            stealSuccess = true;
                            if (particleGenerator != null)
                            {
                                particleGenerator.GenerateParticle(4);
                            }
                        }
                }
            }

            if (girlModel != null)
            {
                // The model shows at once, except when carrying begins right after a bump; then
                // GirlFlyingFinished shows it when the flight lands.
                if (!arg1 || !bump )
                {
                    girlModel.SetActive(arg1);
                }
            }

            // A bump followed by carrying launches a pooled FlyingGirl from the recorded launch
            // position.
            if ( arg1 && bump )
            {
                // A flight still under way ends here, so its girl is not left behind.
                if (_flyingGirl != null)
                {
                    PoolManager.Pools["Targets"].Despawn(_flyingGirl);
                    _flyingTime = 0f;
                }
                _flyingGirl = PathologicalGames.PoolManager.Pools["Targets"].Spawn("FlyingGirl", _girlLaunchPosition, Quaternion.identity);
            }

            // Consumed here, so a later carrying change without a new bump does not launch another
            // flight.
            bump = false;
        }

        void UpdateFlyingGirlPosition()
        {
            // The end point is the car's current position, so the flight follows a moving car. The
            // curve adds height on top, scaled by heightMultiplier.
            var position = Vector3.Lerp(_girlLaunchPosition, transform.position, _flyingProgress);
            position.y += girlFlightHeight.Evaluate(_flyingProgress) * heightMultiplier;

            _flyingGirl.position = position;

            // Clamp01 returns exactly 1 once the elapsed time reaches FlyingTime, so this equality
            // does end the flight.
            if (_flyingProgress == 1)
            {
                GirlFlyingFinished();
            }
        }

        void GirlFlyingFinished()
        {
            if (girlModel != null)
            {
                girlModel.SetActive(true);
            }
            // Returns the flying girl to the pool and resets the flight clock for the next launch.
            PoolManager.Pools["Targets"].Despawn(_flyingGirl);
            _flyingGirl = null;
            _flyingTime = 0f;
        }


        public override void ActivatePowerupExecuted(ActivatePowerupCommand command) {
            // Reads the held powerup's type, so a powerup must be held. Each type plays its own
            // sound and particle number.
            switch(Competitor.Powerup.Type){
                case PowerupType.Push:
                    MasterAudio.PlaySound("ForcePush");
                    if (particleGenerator != null)
                    {
                        particleGenerator.GenerateParticle(1);
                    }
                    break;
                case PowerupType.Steal:
                    MasterAudio.PlaySound("Teleport");
                    // A success flagged by IsCarryingChanged is consumed without the failure
                    // particle; otherwise particle 5 plays.
                    if (!stealSuccess)
                    {
                        if (particleGenerator != null)
                        {
                            particleGenerator.GenerateParticle(5);
                        }
                    }
                    else
                    {
                        stealSuccess = false;
                    }

                    break;
                case PowerupType.Speed:
                    MasterAudio.PlaySound("SpeedBoost");
                    if (particleGenerator != null)
                    {
                        particleGenerator.GenerateParticle(2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the 0.5 s steal window; closing it also drops any unconsumed success flag.
        /// </summary>
        private IEnumerator StealActive()
        {
            isStealActive = true;
            yield return new WaitForSeconds(0.5f);
            isStealActive = false;
            stealSuccess = false;
        }

        public override void TeleportExecuted(TeleportCommand command)
        {
            StartCoroutine(StealActive());
        }
    }
}
