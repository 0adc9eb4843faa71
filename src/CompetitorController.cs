/*
 * Drives each competitor's powerup, carrying and stealing behaviour by reacting to view-model
 * property changes and command calls. While a competitor holds a powerup, a per-fixed-update
 * subscription keeps its CompetitorsInRange list current; the Push powerup and StealTarget read
 * that list later. The disposables dictionary holds one such subscription per competitor, so a new
 * powerup replaces the old tracker. Skill numbers come from ValueLoaderService entries keyed
 * "Skills:" plus the powerup type name. Carrier changes are not applied directly: StealAttempt
 * sends a ChangeCarrierCommand to the game core.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Draterex
{
    public class CompetitorController : CompetitorControllerBase
    {

        [uFrame.IOC.Inject]
        public ValueLoaderService ValueLoaderService;

        /// <summary>
        /// One range-tracking subscription per competitor, so trackers for the same competitor
        /// never stack and can be stopped when the powerup goes away.
        /// </summary>
        private Dictionary<CompetitorViewModel, IDisposable> disposables = new Dictionary<CompetitorViewModel, IDisposable>();

        public override void InitializeCompetitor(CompetitorViewModel viewModel)
        {
            base.InitializeCompetitor(viewModel);
            // A non-null powerup starts tracking with that skill's "range"; a null powerup stops
            // tracking.
            viewModel.PowerupProperty.Subscribe(powerup =>
            {
                if (powerup != null)
                {
                    SimpleJSON.JSONNode skilldata = ValueLoaderService.GetObject("Skills:" + powerup.Type.ToString());
                    // The range is read once, when the powerup arrives, and stays fixed until the
                    // powerup changes.
                    var range = skilldata["range"].AsFloat;
                    // Any earlier tracker is disposed and removed first, because Dictionary.Add
                    // throws if the key is already present.
                    if (disposables.ContainsKey(viewModel))
                    {
                        if (disposables[viewModel] != null)
                            disposables[viewModel].Dispose();

                        disposables.Remove(viewModel);
                    }

                    // On every fixed step, each other competitor is added when it enters range and
                    // removed when it leaves. The Contains checks keep the list free of
                    // duplicates. For example, with range 5, a rival at distance 4 is added; if it
                    // is at 6 on the next step, it is removed.
                    disposables.Add(viewModel, Observable.EveryFixedUpdate().Subscribe(_ =>
                    {
                        for (int i = 0; i < PRallyGameCore.Competitors.Count; i++)
                        {
                            var competitor = PRallyGameCore.Competitors[i];
                            if (competitor == viewModel) continue;
                            if (CheckInRange(viewModel, competitor, range))
                            {
                                if (!viewModel.CompetitorsInRange.Contains(competitor))
                                {
                                    viewModel.CompetitorsInRange.Add(competitor);
                                }
                            }
                            else if (viewModel.CompetitorsInRange.Contains(competitor))
                            {
                                viewModel.CompetitorsInRange.Remove(competitor);
                            }
                        }
                    }));
                }
                else
                {
                    // Disposing stops the updates but leaves CompetitorsInRange as it was on the
                    // last step.
                    if (disposables.ContainsKey(viewModel))
                    {
                        disposables[viewModel].Dispose();
                        disposables.Remove(viewModel);
                    }
                }
            });

            // Only a change to true acts. It applies one speed boost from the "PickUp" skill entry
            // and pushes away every other competitor within push_range.
            viewModel.IsCarryingProperty.Subscribe(carry =>
            {
                if (carry)
                {
                    SimpleJSON.JSONNode skilldata = ValueLoaderService.GetObject("Skills:" + PowerupType.PickUp.ToString());
                    viewModel.Car.SpeedBoost.OnNext(new SpeedBoostCommand
                    {
                        Boost = skilldata["boost_multiplier"].AsFloat,
                        Duration = skilldata["boost_duration"].AsFloat
                    });
                    for (int i = 0; i < PRallyGameCore.Competitors.Count; i++)
                    {
                        var competitor = PRallyGameCore.Competitors[i];
                        if (competitor == viewModel) continue;
                        if (CheckInRange(viewModel, competitor, skilldata["push_range"].AsFloat))
                        {
                            competitor.ForcePush.OnNext(new ForcePushCommand()
                            {
                                Direction = competitor.Car.Position - viewModel.Car.Position,
                                Force = skilldata["push_force"].AsFloat
                            });
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Inclusive, order-independent distance test. For positions (0,0,0) and (3,4,0) the
        /// distance is 5, so a range of 5 returns true.
        /// </summary>
        private bool CheckInRange(CompetitorViewModel competitor, CompetitorViewModel target, float range)
        {
            return ((target.Car.Position - competitor.Car.Position).magnitude <= range);
        }

        public override void SetChaseTarget(CompetitorViewModel viewModel, ChaseTargetViewModel arg)
        {
            base.SetChaseTarget(viewModel, arg);
            viewModel.Target = arg;
        }

        public override void SetWayPoint(CompetitorViewModel viewModel, Vector3 arg)
        {
            base.SetWayPoint(viewModel, arg);
        }

        public override void StealAttempt(CompetitorViewModel viewModel, CompetitorViewModel arg)
        {
            base.StealAttempt(viewModel, arg);

            // A steal needs a target that carries and is not invulnerable, and a grabber that does
            // not already carry; otherwise nothing happens.
            if (!arg.IsCarrying || viewModel.IsCarrying || arg.Car.Invulnerable) return;

            PRallyGameCore.ChangeCarrier.OnNext(new ChangeCarrierCommand()
            {
                Carrier = arg,
                Grabber = viewModel
            });
        }

        public override void DespawnCompetitor(CompetitorViewModel viewModel)
        {
            base.DespawnCompetitor(viewModel);
        }

        public override void SetAsCarrier(CompetitorViewModel viewModel, bool arg)
        {
            base.SetAsCarrier(viewModel, arg);
            // Dropping the load clears IsCarrying and Burdened but leaves Invulnerable unchanged.
            // Becoming the carrier also grants invulnerability for the car's InvulnerableTime
            // seconds.
            if (!arg)
            {
                viewModel.IsCarrying = false;
                viewModel.Car.Burdened = false;
            }
            else
            {
                viewModel.IsCarrying = true;
                viewModel.Car.Invulnerable = true;
                viewModel.Car.Burdened = true;

                // The timer is not stored or disposed, so it clears Invulnerable even if the
                // carrier has changed in the meantime.
                Observable.Timer(TimeSpan.FromSeconds(viewModel.Car.InvulnerableTime)).Subscribe(_ =>
                {
                    viewModel.Car.Invulnerable = false;
                });
            }


        }

        public override void ActivatePowerup(CompetitorViewModel viewModel)
        {
            base.ActivatePowerup(viewModel);

            // Without a powerup, or outside the GameOngoing state, the call does nothing and the
            // powerup is kept.
            if (viewModel.Powerup == null) return;
            if (!(PRallyGameCore.GameState is GameOngoing)) return;
            SimpleJSON.JSONNode skilldata = ValueLoaderService.GetObject("Skills:" + viewModel.Powerup.Type.ToString());
            switch (viewModel.Powerup.Type)
            {
                case PowerupType.Push:
                    if (!viewModel.AIEnabled)
                    {
                        // Only non-AI competitors score. The push count is the number of rivals in
                        // range at the moment of activation.
                        var inrange = viewModel.CompetitorsInRange.Count;
                        Publish(new ScoreEvent()
                        {
                            Owner = viewModel.Identifier,
                            Tag = "Push",
                            Count = inrange,
                        });
                    }
                    // Uses the list from the fixed-update tracker, so it reflects the last fixed
                    // step.
                    foreach (var competitor in viewModel.CompetitorsInRange)
                    {
                        var dir = competitor.Car.Position - viewModel.Car.Position;
                        competitor.ForcePush.OnNext(new ForcePushCommand()
                        {
                            Direction = dir,
                            Force = skilldata["push_force"].AsFloat,
                        });
                    }
                    break;
                case PowerupType.Speed:
                    {
                        if (!viewModel.AIEnabled)
                        {
                            Publish(new ScoreEvent()
                            {
                                Owner = viewModel.Identifier,
                                Tag = "Speed",
                                Count = 1,
                            });
                        }
                        viewModel.Car.SpeedBoost.OnNext(new SpeedBoostCommand
                        {
                            Boost = skilldata["boost_multiplier"].AsFloat,
                            Duration = skilldata["boost_duration"].AsFloat
                        });
                        break;
                    }
                case PowerupType.Steal:
                    // Steal hands off to the steal-target command instead of acting here.
                    viewModel.ExecuteStealTarget();
                    break;
            }
            // The powerup is cleared two frames later rather than at once.
            Observable.TimerFrame(2).Subscribe(_ =>
            {
                viewModel.Powerup = null;
            });
        }

        public override void ForcePush(CompetitorViewModel viewModel, ForcePushCommand arg)
        {
            base.ForcePush(viewModel, arg);
        }

        public override void StealTarget(CompetitorViewModel viewModel)
        {
            base.StealTarget(viewModel);
            List<CompetitorViewModel> competitors = new List<CompetitorViewModel>();
            // Sorted nearest first, so the closest carrier is chosen. Copying into a list fixes
            // the order before teleports and steal attempts run.
            competitors.AddRange(viewModel.CompetitorsInRange.OrderBy(competitor => (competitor.Car.Position - viewModel.Car.Position).magnitude));
            for (int i = 0; i < competitors.Count; i++)
            {
                if (competitors[i].IsCarrying)
                {
                    if (!viewModel.AIEnabled)
                    {
                        Publish(new ScoreEvent()
                        {
                            Owner = viewModel.Identifier,
                            Tag = "Steal",
                            Count = 1,
                        });
                    }
                    // Both competitors teleport before the steal attempt, and only the first
                    // carrier found is handled.
                    competitors[i].ExecuteTeleport();
                    viewModel.ExecuteTeleport();
                    viewModel.ExecuteStealAttempt(competitors[i]);
                    break;
                }
            }
        }

        public override void WayPointReached(CompetitorViewModel viewModel)
        {
            base.WayPointReached(viewModel);
            // Each reached waypoint asks the game core to change waypoints.
            PRallyGameCore.ExecuteChangeWaypoint();
        }
    }
}
