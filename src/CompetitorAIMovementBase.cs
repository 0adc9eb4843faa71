/*
 * Sends competitor commands to the CompetitorViewModel bound to its view. Each helper with no
 * command parameter creates a new command and sets Sender to the competitor. For SetChaseTarget,
 * SetWayPoint, SetAsCarrier and StealAttempt it also copies the given value into Argument. It then
 * pushes the command with OnNext. The overloads that take a command reuse it, overwrite Sender and
 * push it the same way; ForcePush has only that form.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CompetitorAIMovementBase : ViewComponent
    {
        /// <summary>
        /// Recomputed on each access by casting the view's model. A view bound to another type
        /// throws InvalidCastException. An unbound view gives null, which fails at the first stream
        /// access.
        /// </summary>
        public virtual CompetitorViewModel Competitor
        {
             get { return (CompetitorViewModel)base.View.ViewModelObject; }
        }

        public virtual void ExecuteDespawnCompetitor()
        {
            var data = new DespawnCompetitorCommand();
            data.Sender = this.Competitor;
            this.Competitor.DespawnCompetitor.OnNext(data);
        }

        public virtual void ExecuteActivatePowerup()
        {
            var data = new ActivatePowerupCommand();
            data.Sender = this.Competitor;
            this.Competitor.ActivatePowerup.OnNext(data);
        }

        public virtual void ExecuteStealTarget()
        {
            var data = new StealTargetCommand();
            data.Sender = this.Competitor;
            this.Competitor.StealTarget.OnNext(data);
        }

        public virtual void ExecuteWayPointReached()
        {
            var data = new WayPointReachedCommand();
            data.Sender = this.Competitor;
            this.Competitor.WayPointReached.OnNext(data);
        }

        public virtual void ExecuteTeleport()
        {
            var data = new TeleportCommand();
            data.Sender = this.Competitor;
            this.Competitor.Teleport.OnNext(data);
        }

        /// <summary>
        /// The target is passed through as given, null included; nothing here checks it.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(ChaseTargetViewModel arg)
        {
            var data = new SetChaseTargetCommand();
            data.Sender = this.Competitor;
            data.Argument = arg;
            this.Competitor.SetChaseTarget.OnNext(data);
        }

        /// <summary>
        /// Vector3 is a value type, so the command holds its own copy of the waypoint.
        /// </summary>
        public virtual void ExecuteSetWayPoint(Vector3 arg)
        {
            var data = new SetWayPointCommand();
            data.Sender = this.Competitor;
            data.Argument = arg;
            this.Competitor.SetWayPoint.OnNext(data);
        }

        public virtual void ExecuteSetAsCarrier(bool arg)
        {
            var data = new SetAsCarrierCommand();
            data.Sender = this.Competitor;
            data.Argument = arg;
            this.Competitor.SetAsCarrier.OnNext(data);
        }

        /// <summary>
        /// Sender is this view's competitor and Argument is the one passed in, so a handler can
        /// tell the two roles apart. Passing this same competitor makes them equal.
        /// </summary>
        public virtual void ExecuteStealAttempt(CompetitorViewModel arg)
        {
            var data = new StealAttemptCommand();
            data.Sender = this.Competitor;
            data.Argument = arg;
            this.Competitor.StealAttempt.OnNext(data);
        }

        /// <summary>
        /// The caller's command is changed in place: any Sender already on it is replaced with this
        /// competitor before it is sent.
        /// </summary>
        public virtual void ExecuteSetChaseTarget(SetChaseTargetCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.SetChaseTarget.OnNext(command);
        }

        public virtual void ExecuteSetWayPoint(SetWayPointCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.SetWayPoint.OnNext(command);
        }

        public virtual void ExecuteDespawnCompetitor(DespawnCompetitorCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.DespawnCompetitor.OnNext(command);
        }

        public virtual void ExecuteSetAsCarrier(SetAsCarrierCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.SetAsCarrier.OnNext(command);
        }

        public virtual void ExecuteActivatePowerup(ActivatePowerupCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.ActivatePowerup.OnNext(command);
        }

        /// <summary>
        /// ForcePush can be sent only with a command the caller built, as this class has no
        /// self-building helper for it.
        /// </summary>
        public virtual void ExecuteForcePush(ForcePushCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.ForcePush.OnNext(command);
        }

        public virtual void ExecuteStealTarget(StealTargetCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.StealTarget.OnNext(command);
        }

        public virtual void ExecuteStealAttempt(StealAttemptCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.StealAttempt.OnNext(command);
        }

        public virtual void ExecuteWayPointReached(WayPointReachedCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.WayPointReached.OnNext(command);
        }

        public virtual void ExecuteTeleport(TeleportCommand command)
        {
            command.Sender = this.Competitor;
            this.Competitor.Teleport.OnNext(command);
        }

    }
}
