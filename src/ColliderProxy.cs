using UnityEngine;
namespace Draterex
{
    /// <summary>
    /// One of a car's child colliders: reports its contacts to the car's view.
    /// </summary>
    public class ColliderProxy : MonoBehaviour
    {
        private CarView carView;

        private void Awake()
        {
            carView = GetComponentInParent<CarView>();
        }

        private void OnCollisionStay(Collision collision)
        {
            carView.CollisionStay(transform);
        }
    }
}
