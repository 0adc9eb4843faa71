/*
 * An empty ViewModelCommand subtype that adds no members, so its type alone identifies it.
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
    public class FinishAnimatingCommand : ViewModelCommand
    {
    }
}
