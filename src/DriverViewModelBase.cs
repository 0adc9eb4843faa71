/*
 * Declares no properties or commands of its own; every override only calls the matching ViewModel
 * method, so binding, serialization and registration behave as they do in ViewModel.
 */
using System.Collections.Generic;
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
    public class DriverViewModelBase : ViewModel {
        
        public DriverViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Read and Write add no keys, so a Driver nested by CarViewModelBase under deep
        /// serialization carries only what ViewModel itself writes.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        
        /// <summary>
        /// Override to provide non-bindable commands
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Override to provide non-bindable properties
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
