using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using UniRx;

namespace Draterex 
{
    /// <summary>
    /// This class is generated to wire up the requirements for the system once and only once.
    /// </summary>
    public partial class MenuSystemLoader : MenuSystemLoaderBase
    {
        /// <summary>
        /// Calls the generated base Load so all registrations happen; code added here must keep
        /// that call.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }
    }
}
