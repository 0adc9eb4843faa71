/*
 * Scene loader for MenuScene whose load and unload coroutines finish at once, without reporting
 * any progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace Draterex {
    
    
    public class MenuSceneLoaderBase : SceneLoader<MenuScene> {

        /// <summary>
        /// Loads the scene specified.
        /// </summary>
        protected override IEnumerator LoadScene(MenuScene scene, Action<float, string> progressDelegate) {
            // The iterator ends right away, so progressDelegate is never invoked and no loading
            // work runs.
            yield break;
        }
        
        /// <summary>
        /// Unloads the scene specified.
        /// </summary>
        protected override IEnumerator UnloadScene(MenuScene scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }
}
