/*
 * Adds no members of its own: the view model only forwards the event aggregator it is built with
 * to GameCoreViewModelBase's constructor.
 */
using Invert;
using Invert.MVVM;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel.Serialization;
using Invert.Common.UI;
using Invert.Common;
using Invert.StateMachine;

namespace Draterex
{
    public class GameCoreViewModel : GameCoreViewModelBase
    {
        
        public GameCoreViewModel(IEventAggregator aggregator) : 
            base(aggregator)
        {
        }
    }
}
