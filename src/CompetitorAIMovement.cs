/*
 * Competitor movement component that uses the base class's command helpers unchanged.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;

    public class CompetitorAIMovement : CompetitorAIMovementBase
    {
    }
}
