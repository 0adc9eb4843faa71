/*
 * Holds a single observable float, Progress, as a uFrame view model. Bind creates the backing
 * P<float>, and the Progress accessors read and write through it. Read and Write move the value to
 * and from a serializer stream under the key "Progress". FillProperties registers it so the
 * framework can enumerate it. LoadingScreenViewModel is the concrete type and adds nothing to the
 * base.
 */
using System;
using System.Collections.Generic;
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
    public class LoadingScreenViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Null until Bind runs; the Progress accessors dereference it, so using them earlier
        /// throws a NullReferenceException.
        /// </summary>
        private P<System.Single> _ProgressProperty;
        public LoadingScreenViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
        
        public virtual P<System.Single> ProgressProperty
        {
            get
            {
                return _ProgressProperty;
            }
            set
            {
                _ProgressProperty = value;
            }
        }
        
        public virtual System.Single Progress
        {
            get
            {
                return ProgressProperty.Value;
            }
            set
            {
                ProgressProperty.Value = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Created after base.Bind; the name given here, "Progress", is the same string Read
            // and Write use as the serializer key.
            _ProgressProperty = new P<System.Single>(this, "Progress");
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key must stay identical to the one in Write for a write-then-read round trip to
            // restore the value.
            Progress = stream.DeserializeFloat("Progress");
        }
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("Progress", Progress);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All four flags are false, as for every plain scalar property in these view models;
            // the collection, enum and view-model-valued properties elsewhere set other flags.
            list.Add(new ViewModelPropertyInfo(_ProgressProperty, false, false, false, false));
        }
    }
    public class LoadingScreenViewModel : LoadingScreenViewModelBase
    {
        public LoadingScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
