/*
 * Concrete game camera view model that only passes the event aggregator on to its base class.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{ 
    public class GameCameraViewModel : GameCameraViewModelBase
    {
        
        public GameCameraViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }
    }
}
