/*
 * A uFrame view model for a pop-up effect, holding an observable TransitionTime float, an Active
 * flag, a collection of menu name strings, and two parameterless commands, TransitionIn and
 * TransitionOut. Bind creates every signal, property and collection; until then the backing fields
 * are null and the value accessors throw. Read and Write persist only TransitionTime and Active.
 * FillCommands and FillProperties register the two commands and all three members so the framework
 * can enumerate them. PopUpEffectViewModel is the concrete type and adds nothing.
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
    public class PopUpEffectViewModelBase : ViewModel
    {
        
        private P<System.Single> _TransitionTimeProperty;
        
        private P<System.Boolean> _ActiveProperty;
        
        /// <summary>
        /// Holds strings rather than view models; FillProperties marks it as a collection, but Read
        /// and Write leave its contents alone.
        /// </summary>
        private ModelCollection<string> _Menus;
        private Signal<TransitionInCommand> _TransitionIn;        
        private Signal<TransitionOutCommand> _TransitionOut;        
        public PopUpEffectViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
        
        public virtual P<System.Single> TransitionTimeProperty
        {
            get
            {
                return _TransitionTimeProperty;
            }
            set
            {
                _TransitionTimeProperty = value;
            }
        }
        
        public virtual P<System.Boolean> ActiveProperty
        {
            get
            {
                return _ActiveProperty;
            }
            set
            {
                _ActiveProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through TransitionTimeProperty, so they need Bind to have run first,
        /// and replacing that P through its setter redirects this accessor to the new instance.
        /// </summary>
        public virtual System.Single TransitionTime
        {
            get
            {
                return TransitionTimeProperty.Value;
            }
            set
            {
                TransitionTimeProperty.Value = value;
            }
        }
        
        public virtual System.Boolean Active
        {
            get
            {
                return ActiveProperty.Value;
            }
            set
            {
                ActiveProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<string> Menus
        {
            get
            {
                return _Menus;
            }
            set
            {
                _Menus = value;
            }
        }
        
        public virtual Signal<TransitionInCommand> TransitionIn
        {
            get
            {
                return _TransitionIn;
            }
            set
            {
                _TransitionIn = value;
            }
        }
        
        public virtual Signal<TransitionOutCommand> TransitionOut
        {
            get
            {
                return _TransitionOut;
            }
            set
            {
                _TransitionOut = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // Both signals are created with this view model as owner; ExecuteTransitionIn and
            // ExecuteTransitionOut dereference them, so they need these lines to have run.
            TransitionIn = new Signal<TransitionInCommand>(this);
            TransitionOut = new Signal<TransitionOutCommand>(this);
            _TransitionTimeProperty = new P<System.Single>(this, "TransitionTime");
            _ActiveProperty = new P<System.Boolean>(this, "Active");
            _Menus = new ModelCollection<string>(this, "Menus");
        }
        
        public virtual void ExecuteTransitionIn()
        {
            // Publishes a new command with no Sender or argument assigned.
            TransitionIn.OnNext(new TransitionInCommand());
        }
        
        public virtual void ExecuteTransitionOut()
        {
            TransitionOut.OnNext(new TransitionOutCommand());
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The keys and their order match Write; Menus is not read, so its contents are
            // unchanged by Read.
            TransitionTime = stream.DeserializeFloat("TransitionTime");
            Active = stream.DeserializeBool("Active");
        }
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("TransitionTime", TransitionTime);
            stream.SerializeBool("Active", Active);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks both commands as taking no argument, matching the
            // parameterless Execute methods.
            list.Add(new ViewModelCommandInfo("TransitionIn", TransitionIn){
                    ParameterType=typeof(void)
                }
            );
            list.Add(new ViewModelCommandInfo("TransitionOut", TransitionOut){
                    ParameterType=typeof(void)
                }
            );
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TransitionTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            // The second flag is true only for Menus, the one collection member; the two scalar
            // properties keep all four flags false.
            list.Add(new ViewModelPropertyInfo(_Menus, false, true, false, false));
        }
    }
    public class PopUpEffectViewModel : PopUpEffectViewModelBase
    {
        public PopUpEffectViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
