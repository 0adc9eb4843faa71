/*
 * A ViewModelCommand subtype carrying a single float argument.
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
    public class ChangeNumberValueCommand : ViewModelCommand
    {
        /// <summary>
        /// An unassigned argument reads as 0, so a command sent without setting it passes zero.
        /// </summary>
        [Inspector]
		public float Argument { get; set; }
    }
}
