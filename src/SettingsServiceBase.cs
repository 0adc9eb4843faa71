using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame;
using uFrame.Kernel;
using uFrame.MVVM;
using Pollen;
using uFrame.Views.UI;
using uFrame.Kernel.UI;
using uFrame.Attributes;
using uFrame.ECS;
using uFrame.ECS.Components;

namespace Draterex
{
    /// <summary>
    /// A service base with no added behaviour and an overridable Setup.
    /// </summary>
    public class SettingsServiceBase : SystemServiceMonoBehavior
   {
      
        public override void Setup()
        {
            base.Setup();
        }
        
   }
}
