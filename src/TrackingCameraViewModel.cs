/*
 * Concrete tracking camera view model that adds nothing and passes the event aggregator to its
 * base.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{ 
    public class TrackingCameraViewModel : TrackingCameraViewModelBase
    {
        
        public TrackingCameraViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }
    }
}
