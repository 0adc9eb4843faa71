using UnityEngine;
using uFrame.Kernel;
namespace Draterex {
    /// <summary>
    /// The root component of the race scene.
    /// </summary>
    public class ChaseScene : ChaseSceneBase {
    }
}
