/*
 * When a menu scene loads, hands the menu stack from the scene's settings to the injected menu
 * manager as an AddMenuStackCommand; unloading does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
namespace Draterex {
    
    
    /// <summary>
    /// Restores the loaded scene's menu stack through the menu manager.
    /// </summary>
    public class MenuSceneLoader : MenuSceneLoaderBase {
        
        [Inject("MenuManager")]
        public MenuManagerViewModel MenuManager;
        
        protected override IEnumerator LoadScene(MenuScene scene, Action<float, string> progressDelegate) {
            // A scene without settings loads with no menu stack added.
            if (scene.Settings != null) {
                MenuManager.Execute(new AddMenuStackCommand() {
                            MenuStack = scene.Settings.MenuStack});
            }
            // Finishes in one step without reporting any progress.
            yield break;
        }
        
        protected override IEnumerator UnloadScene(MenuScene scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }
}
