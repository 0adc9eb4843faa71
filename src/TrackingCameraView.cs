using UnityEngine;

namespace Draterex 
{
    /// <summary>
    /// The camera rig's view: while _tracking, keeps the rig at the tracking target's position
    /// plus _followOffset.
    /// </summary>
    public class TrackingCameraView : TrackingCameraViewBase
    {
        public Vector3 _followOffset;

        [HideInInspector]
        public bool _tracking;

        void LateUpdate()
        {
            if (_tracking && TrackingCamera != null && TrackingCamera.TrackingTarget != null)
            {
                transform.position = TrackingCamera.TrackingTarget.Position + _followOffset;
            }
        }
    }
}
