using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// A model for the scene of the MenuScene
    /// </summary>
    public class MenuSceneSettings : MenuSceneSettingsBase {
        
        /// <summary>
        /// Menu identifiers for the scene; starts empty, never null.
        /// </summary>
        public List<string> MenuStack = new List<string>();
    }
}
