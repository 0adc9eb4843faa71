/*
 * Declares ReloadButtonViewModel, a concrete view model over ReloadButtonViewModelBase that adds
 * nothing and only passes the event aggregator through to the base constructor.
 */
using System.Xml.Serialization;
using UniRx;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using Draterex;

namespace Draterex
{
    public class ReloadButtonViewModel : ReloadButtonViewModelBase
    {
        public ReloadButtonViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
