using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;
using uFrame.MVVM.Services;

namespace Draterex {
    /// <summary>
    /// The is the MonoBehavior implementation of MenuService.  This class implements services that can be accessed by anyone.
    /// </summary>
    public partial class MenuServiceBase : SystemServiceMonoBehavior
    {

        /// <summary>
        /// Adds nothing of its own yet; base.Setup must stay first so base initialisation runs
        /// before anything added here.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

        }
    }
    /// <summary>
    /// This class is generated once and only once when using defaultoutput.  It can be used to put implementation details for the MenuSystem.MenuService .
    /// </summary>
    public partial class MenuService : MenuServiceBase
	{

	}
}
