/*
 * Adds no members to CarViewModelBase; its only constructor passes the event aggregator to the
 * base, and Bind must still run before use.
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
    public class CarViewModel : CarViewModelBase {
        
        public CarViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
