// Stand-in for Unity's rendering components: they keep what they are told; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public bool IsAlive(bool withChildren)
        {
            if (isPlaying) return true;
            if (withChildren)
                foreach (var p in GetComponentsInChildren<ParticleSystem>(true))
                    if (p.isPlaying) return true;
            return false;
        }
    }
}
