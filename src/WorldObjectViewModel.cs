/*
 * Adds nothing to WorldObjectViewModelBase; the constructor just passes the event aggregator
 * through to it.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx.Diagnostics;
using Invert.Common;

namespace Draterex {
    public class WorldObjectViewModel : WorldObjectViewModelBase {
        public WorldObjectViewModel(IEventAggregator aggregator) : base ( aggregator) {}
    }
}
