using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// Settings base type for the chase scene.
    /// </summary>
    public class ChaseSceneSettingsBase : SceneSettings<ChaseScene> {
    }
    
    /// <summary>
    /// A model for the scene of the ChaseScene
    /// </summary>
    public class ChaseSceneSettings : ChaseSceneSettingsBase {
        
        /// <summary>
        /// Menu identifiers for the scene; starts empty, never null.
        /// </summary>
        public List<string> MenuStack = new List<string>();
    }
}
