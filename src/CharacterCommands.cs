/*
 * Declares the command message types used with characters, each derived from the uFrame
 * ViewModelCommand. Some carry no data and act only as a signal, others hold a single payload in
 * an Argument property, and the last group carries several named values: a collision location with
 * its car, a carrier and grabber pair, a push direction with force, and a boost amount with
 * duration.
 */
using UnityEngine;
using uFrame.MVVM;

namespace Draterex
{
    #region ViewModel Commands

    public class ChangeWaypointCommand : ViewModelCommand
    {

    }

    public class PreSetupCommand : ViewModelCommand
    {

    }

    public class SetChaseTargetCommand : ViewModelCommand
    {
        public ChaseTargetViewModel Argument { get; set; }
    }

    public class SetWayPointCommand : ViewModelCommand
    {
        public Vector3 Argument { get; set; }
    }

    public class DespawnCompetitorCommand : ViewModelCommand
    {
    }

    public class SetAsCarrierCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

    public class ActivatePowerupCommand : ViewModelCommand
    {
        
    }

    public class StealTargetCommand : ViewModelCommand
    {
    }

    public class StealAttemptCommand : ViewModelCommand
    {
        public CompetitorViewModel Argument { get; set; }
    }

    public class WayPointReachedCommand : ViewModelCommand
    {
        

    }

    public class TeleportCommand : ViewModelCommand
    {
    }

    #endregion

    #region Non-ViewModel Commands
    /// <summary>
    /// Carries its competitor as Argument like the commands above, while the rest of this group
    /// uses named properties.
    /// </summary>
    public class CollectGirlCommand : ViewModelCommand
    {
        public CompetitorViewModel Argument { get; set; }
    }
    public class CarCollisionCommand : ViewModelCommand
    {
        public Collisions CollisionLocation { get; set; }
        public CarViewModel Car { get; set; }
    }

    public class ChangeCarrierCommand : ViewModelCommand
    {
        /// <summary>
        /// Both sides of a carrier change travel in one command, so a handler reads who held and
        /// who took from the same message.
        /// </summary>
        public CompetitorViewModel Carrier { get; set; }
        public CompetitorViewModel Grabber { get; set; }
    }

    public class ForcePushCommand : ViewModelCommand
    {
        public Vector3 Direction { get; set; }
        public float Force { get; set; }
    }

    public class SpeedBoostCommand : ViewModelCommand
    {
        /// <summary>
        /// No unit or range is enforced on Boost or Duration here; the handler decides how they are
        /// read.
        /// </summary>
        public float Boost { get; set; }
        public float Duration { get; set; }
    }
    #endregion
}
