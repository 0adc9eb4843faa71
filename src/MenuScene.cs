using UnityEngine;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// The root component of a scene holding menus.
    /// </summary>
    public class MenuScene : MenuSceneBase {
    }
}
