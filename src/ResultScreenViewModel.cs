/*
 * Declares ResultScreenViewModel as a concrete subclass of ResultScreenViewModelBase; its only
 * member is a constructor that forwards the event aggregator to the base, so all of its state and
 * commands come from that base class.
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
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Draterex;

namespace Draterex
{
    public class ResultScreenViewModel : ResultScreenViewModelBase
    {
        public ResultScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
