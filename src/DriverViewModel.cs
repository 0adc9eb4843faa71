/*
 * Adds nothing to DriverViewModelBase; its constructor only forwards the event aggregator, and
 * this is the type CarViewModelBase keeps in its Driver field.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Components;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

namespace Draterex {
    public class DriverViewModel : DriverViewModelBase {
        
        public DriverViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
