// Stand-in for Unity Standard Assets' BlurOptimized image effect (nothing is drawn): keeps its
// blur size and prints when it is switched on or off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
        public float blurSize = 3.0f;

        void OnEnable() { Debug.Log("BlurOptimized on"); }
        void OnDisable() { Debug.Log("BlurOptimized off"); }
    }
}
