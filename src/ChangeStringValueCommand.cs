/*
 * A ViewModelCommand subtype whose only added member is one settable string.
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
    /// <summary>
    /// Carries a string argument.
    /// </summary>
    public class ChangeStringValueCommand : ViewModelCommand
    {
        /// <summary>
        /// Nothing here initialises it, so it is null until a caller assigns a value; handlers must
        /// allow for that.
        /// </summary>
        [Inspector]
		public string Argument { get; set; }
    }
}
