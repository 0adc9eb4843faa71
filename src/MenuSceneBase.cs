/*
 * Scene root for menu scenes; it names PRallyKernelScene as its kernel scene and exposes its
 * settings object typed as MenuSceneSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// Menu scene whose default kernel scene is PRallyKernelScene.
    /// </summary>
    public class MenuSceneBase : Scene {
        
        public override string DefaultKernelScene {
            get {
                return "PRallyKernelScene";
            }
        }
        
        public virtual MenuSceneSettings Settings {
            get {
                // Because it uses as, settings of another type read back as null instead of
                // throwing.
                return this._SettingsObject as MenuSceneSettings;
            }
            set {
                this._SettingsObject = value;
            }
        }
    }
}
