/*
 * Settings base class bound to MenuScene; it adds no members.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
namespace Draterex {
    public class MenuSceneSettingsBase : SceneSettings<MenuScene> {
    }
}
