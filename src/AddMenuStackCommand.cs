/*
 * A ViewModelCommand subtype carrying a MenuDisableType and a list of strings as its arguments.
 */
using System;
using System.Collections.Generic;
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
    public class AddMenuStackCommand : ViewModelCommand
    {
        /// <summary>
        /// Defaults to the enum's zero value until assigned.
        /// </summary>
        [Inspector]
        public MenuDisableType AddType { get; set; }

        /// <summary>
        /// Nothing here creates the list, so it stays null until a caller assigns one.
        /// </summary>
        [InspectorSelection(TypeName = "String")]
        public List<string> MenuStack { get; set; }
    }
}
