using uFrame.MVVM;
using uFrame.Core;
using uFrame.Logging;
using uFrame.Serialization;
using uFrame.IOC;
using uFrame.Kernel;
using System.Linq.Expressions;
using UnityEngine;

namespace Draterex
{
    /// <summary>
    /// The menu service base class defines a service available to all system elements.
    /// </summary>
    public partial class MenuServiceBase {

    } 
}
