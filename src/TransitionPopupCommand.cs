/*
 * A ViewModelCommand subtype carrying a single string argument.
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
    public class TransitionPopupCommand : ViewModelCommand
    {
        /// <summary>
        /// Nothing here initialises it, so it is null until a caller assigns a value.
        /// </summary>
        [Inspector]
		public string Argument { get; set; }
    }
}
