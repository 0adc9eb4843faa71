/*
 * A ViewModelCommand subtype carrying a single bool argument.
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
    public class ChangeBoolValueCommand : ViewModelCommand
    {
        /// <summary>
        /// An unassigned argument reads as false, so a command sent without setting it passes
        /// false.
        /// </summary>
        [Inspector]
		public bool Argument { get; set; }
    }
}
