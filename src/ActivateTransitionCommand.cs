/*
 * A ViewModelCommand subtype whose only added data is a MenuTransitionType chosen per command
 * instance.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using Invert.Core;
using Invert.Core.GraphDesigner;

namespace Draterex
{
    public class ActivateTransitionCommand : ViewModelCommand
    {
        /// <summary>
        /// Defaults to the enum's zero value until something assigns it.
        /// </summary>
        [Inspector]
        public MenuTransitionType TransitionType { get; set; }
    }
}
