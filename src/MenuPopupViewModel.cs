/*
 * Declares MenuPopupViewModel as a concrete subclass of MenuPopupViewModelBase that adds no
 * members and only hands the event aggregator to the base constructor.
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
    public class MenuPopupViewModel : MenuPopupViewModelBase
    {
        public MenuPopupViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
