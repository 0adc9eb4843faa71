/*
 * Scene type for the chase scene. It names PRallyKernelScene as its default kernel scene and
 * exposes its settings object as ChaseSceneSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace Draterex {
    public class ChaseSceneBase : Scene {
        
        public override string DefaultKernelScene {
            get {
                return "PRallyKernelScene";
            }
        }
        
        public virtual ChaseSceneSettings Settings {
            get {
                // The as cast yields null when the stored settings object is not a
                // ChaseSceneSettings.
                return this._SettingsObject as ChaseSceneSettings;
            }
            set {
                this._SettingsObject = value;
            }
        }
    }
}
