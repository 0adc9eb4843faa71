// Stand-in for Particle Playground (rendering is not rebuilt): the manager lists its particle
// systems; a system keeps whether it emits and counts the particles it is told to emit.
using System.Collections.Generic;
using UnityEngine;

namespace ParticlePlayground
{
    public class PlaygroundC : MonoBehaviour
    {
        public List<PlaygroundParticlesC> particleSystems = new List<PlaygroundParticlesC>();
    }

    public class SourceTransform
    {
        public Transform transform;
    }

    public class PlaygroundParticlesC : MonoBehaviour
    {
        public bool emit;
        public int emitted;
        public List<SourceTransform> sourceTransforms = new List<SourceTransform> { new SourceTransform() };

        public int GetTransformIndex() { return 0; }
        public void Emit(bool setEmission) { emit = setEmission; }
        public void Emit(Vector3 givePosition) { emitted++; }
        public void Emit(Vector3 givePosition, Vector3 giveVelocity) { emitted++; }
        public void Emit(int quantity, Vector3 givePosition, Vector3 randomVelocityMin, Vector3 randomVelocityMax, Color giveColor) { emitted += quantity; }
    }
}
