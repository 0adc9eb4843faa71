/*
 * A ViewModelCommand subtype carrying a single MenuDisableType argument.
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
    public class DisableMenuCommand : ViewModelCommand
    {
        /// <summary>
        /// Reads as the enum's zero value until something assigns it.
        /// </summary>
        [Inspector]
        public MenuDisableType Argument { get; set; }
    }
}
