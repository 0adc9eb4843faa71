// Stand-in for Unity's rendering components: they keep what they are told; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // Perspective projection of a world point: (0,0) bottom left, (1,1) top right of the view,
        // z the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = transform.InverseTransformPoint(position);
            var h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var aspect = (float)Screen.width / Screen.height;
            if (Mathf.Abs(local.z) < 1e-5f) local.z = 1e-5f;
            return new Vector3(0.5f + local.x / (local.z * h * aspect) * 0.5f, 0.5f + local.y / (local.z * h) * 0.5f, local.z);
        }
    }

    // Plays when enabled, for its duration.
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1f;
        public bool isPlaying;
        float startTime;
        void OnEnable() { Play(); }
        public void Play() { isPlaying = true; startTime = Time.time; }
        public void Stop() { isPlaying = false; }
        bool Alive { get { return isPlaying && Time.time - startTime < duration; } }
        public bool IsAlive(bool withChildren)
        {
            if (Alive) return true;
            if (withChildren)
                foreach (var p in GetComponentsInChildren<ParticleSystem>(true))
                    if (p.Alive) return true;
            return false;
        }
    }
}
