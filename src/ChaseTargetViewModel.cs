/*
 * Adds nothing beyond ChaseTargetViewModelBase; its constructor passes the event aggregator up the
 * chain, and CarViewModelBase derives from this class to gain the chase-target members.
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
    public class ChaseTargetViewModel : ChaseTargetViewModelBase {
        
        public ChaseTargetViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
