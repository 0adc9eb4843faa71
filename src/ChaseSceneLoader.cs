using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// Chase scene loader in which loading and unloading both finish at once.
    /// </summary>
    public class ChaseSceneLoaderBase : SceneLoader<ChaseScene> {
        
        /// <summary>
        /// Loads the scene specified.
        /// </summary>
        protected override IEnumerator LoadScene(ChaseScene scene, Action<float, string> progressDelegate) {
            yield break;
        }
        
        /// <summary>
        /// Unloads the scene specified.
        /// </summary>
        protected override IEnumerator UnloadScene(ChaseScene scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }
    
    /// <summary>
    /// Restores the loaded race's menu stack through the menu manager.
    /// </summary>
    public class ChaseSceneLoader : ChaseSceneLoaderBase {
        
        [Inject("MenuManager")]
        public MenuManagerViewModel MenuManager;
        
        protected override IEnumerator LoadScene(ChaseScene scene, Action<float, string> progressDelegate) {
            if (scene.Settings != null) {
                MenuManager.Execute(new AddMenuStackCommand() {
                            MenuStack = scene.Settings.MenuStack});
            }
            yield break;
        }
    }
}
