/*
 * A uFrame view model, derived from SubMenuViewModel, for an element shared between menus. It
 * holds an observable Focus that points at one sub-menu, a collection of SharingMenus, and a
 * parameterless CheckSharedFocus command. Bind adds these after the base class's own setup. Read
 * and Write touch them only when the stream has DeepSerialize set, and FillProperties flags both
 * as view-model-valued. SharedElementViewModel is the concrete type and adds nothing.
 */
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
    public class SharedElementViewModelBase : SubMenuViewModel
    {
        
        /// <summary>
        /// Refers to another view model rather than a plain value, so it moves through the stream
        /// as an object and only when DeepSerialize is on.
        /// </summary>
        private P<SubMenuViewModel> _FocusProperty;
        
        private ModelCollection<SubMenuViewModel> _SharingMenus;
        private Signal<CheckSharedFocusCommand> _CheckSharedFocus;        
        public SharedElementViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
        
        public virtual P<SubMenuViewModel> FocusProperty
        {
            get
            {
                return _FocusProperty;
            }
            set
            {
                _FocusProperty = value;
            }
        }
        
        public virtual SubMenuViewModel Focus
        {
            get
            {
                return FocusProperty.Value;
            }
            set
            {
                FocusProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<SubMenuViewModel> SharingMenus
        {
            get
            {
                return _SharingMenus;
            }
            set
            {
                _SharingMenus = value;
            }
        }
        
        public virtual Signal<CheckSharedFocusCommand> CheckSharedFocus
        {
            get
            {
                return _CheckSharedFocus;
            }
            set
            {
                _CheckSharedFocus = value;
            }
        }
        public override void Bind()
        {
            // base.Bind runs first so the SubMenuViewModel setup is done before this type adds its
            // own members.
            base.Bind();
            CheckSharedFocus = new Signal<CheckSharedFocusCommand>(this);
            _FocusProperty = new P<SubMenuViewModel>(this, "Focus");
            _SharingMenus = new ModelCollection<SubMenuViewModel>(this, "SharingMenus");
        }
        
        public virtual void ExecuteCheckSharedFocus()
        {
            // Publishes a fresh command with nothing set on it.
            CheckSharedFocus.OnNext(new CheckSharedFocusCommand());
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // When DeepSerialize is false, Focus and SharingMenus keep whatever they held before
            // Read was called.
            if ((stream.DeepSerialize == true))
            {
                Focus = stream.DeserializeObject<SubMenuViewModel>("Focus");
            }
            if ((stream.DeepSerialize == true))
            {
                // Clearing first makes Read replace the collection's contents rather than append
                // to them; this needs Bind to have created SharingMenus.
                SharingMenus.Clear();
                SharingMenus.AddRange(stream.DeserializeObjectArray<SubMenuViewModel>("SharingMenus"));
            }
        }
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Mirrors Read: the same keys under the same DeepSerialize condition, so a stream
            // written without it carries neither member.
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("Focus", Focus);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<SubMenuViewModel>("SharingMenus", SharingMenus);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("CheckSharedFocus", CheckSharedFocus){
                    ParameterType=typeof(void)
                }
            );
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is true for both members because they hold SubMenuViewModel
            // instances; SharingMenus also sets the collection flag.
            list.Add(new ViewModelPropertyInfo(_FocusProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SharingMenus, true, true, false, false));
        }
    }
    public class SharedElementViewModel : SharedElementViewModelBase
    {
        public SharedElementViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
