/*
 * Drives Particle Playground systems from parallel lists that all share one index per system. On
 * enable it waits for the scene's PlaygroundC manager, retrying every 0.1 seconds, then fills each
 * particleGenerator slot with the system whose name matches systemName. GenerateParticle branches
 * on the systemType string. Continuous emits one particle per interval in a random direction,
 * burst either restarts emission from a source transform or emits six particles at once, and timed
 * starts a coroutine that emits for a set duration. While generate is set, FixedUpdate drives
 * index 0 only.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ParticlePlayground;

    /// <summary>
    /// ExecuteInEditMode makes OnEnable, and with it the manager lookup, run in the editor as well.
    /// </summary>
    [ExecuteInEditMode]
    public class ParticleGenerator : MonoBehaviour
    {
        private PlaygroundC particleManager;
        public List<PlaygroundParticlesC> particleGenerator;
        public AnimationCurve particleCurve;
        public List<float> interval;
        public List<int> count;
        private float lastTime;
        private float startTime;

        public List<string> systemName;
        public List<string> systemType;
        public List<string> sourceType;
        public List<float> timedDuration;
        public List<GameObject> source;
        public float xMin;
        public float xMax;
        public float yMin;
        public float yMax;
        public float zMin;
        public float zMax;

        private Vector3 direction;
        public bool generate;

        // Use this for initialization
        void Start()
        {

        }

        void OnEnable()
        {
            GetManager();
        }

        void GetManager()
        {
           
            particleManager = FindObjectOfType<PlaygroundC>();

            if (particleManager == null)
            {
                Invoke("GetManager", 0.1f);
                return;
            }

            // When several systems share a name, the last match wins. A slot with no match keeps
            // its inspector value. systemName must be at least as long as particleGenerator.
            for (int i = 0; i < particleGenerator.Count; i++)
            {
                for (int q = 0; q < particleManager.particleSystems.Count; q++)
                {
                    if (particleManager.particleSystems[q].name == systemName[i])
                    {
                        particleGenerator[i] = particleManager.particleSystems[q];
                    }
                }
            }

            lastTime = Time.time;
        }

        void FixedUpdate()
        {
            if (generate)
            {
                GenerateParticle(0);
            }
        }

        public void GenerateParticle(int index)
        {
            switch(systemType[index])
            {

                case "continuous":

                    if (sourceType[index] == "transform")
                    {
                    }
                    else
                    {
                        // lastTime is also written by the timed coroutine, so either path restarts
                        // the other's interval clock.
                        if (Time.time - lastTime > interval[index])
                        {
                            direction = new Vector3(Random.Range(xMin, xMax), Random.Range(yMin, yMax), Random.Range(zMin, zMax));
                            // The x offset is spread over -1 to 1.
                            particleGenerator[index].Emit(transform.position + new Vector3(Random.Range(-1f, 1f), 1, 0), direction);
                            lastTime = Time.time;
                        }
                    }

                    break;

                case "burst":

                    if (sourceType[index] == "transform")
                    {
                        particleGenerator[index].emit = false;
                        particleGenerator[index].Emit(false);
                        // The generator's current source-transform slot is pointed at
                        // source[index] between stopping and restarting emission.
                        particleGenerator[index].sourceTransforms[particleGenerator[index].GetTransformIndex()].transform = source[index].transform;

                        particleGenerator[index].Emit(true);
                    }
                    else
                    {
                        particleGenerator[index].Emit(6, transform.position, new Vector3(0, 3, 0), new Vector3(0, 3, 0), Color.white);
                    }
                    break;

                case "timed":

                    particleGenerator[index].sourceTransforms[particleGenerator[index].GetTransformIndex()].transform = source[index].transform;
                    // Each call starts a new coroutine. They share startTime, so a later call
                    // restarts the duration clock that earlier coroutines read.
                    StartCoroutine(TimedGenerator(this.timedDuration[index], index, sourceType));
                    break;
            }
        }

        IEnumerator TimedGenerator(float duration, int index, List<string> sourceType)
        {
            startTime = Time.time;

            if (sourceType[index] == "transform")
            {
                particleGenerator[index].Emit(true);
                yield return new WaitForSeconds(duration);
                particleGenerator[index].emit = false;
            }
            else
            {
                // Example: a duration of 2 with an interval of 0.5 gives about four emissions of
                // count[index] particles each.
                while (Time.time - startTime < duration)
                {
                    if (Time.time - lastTime >= interval[index])
                    {
                        // Emits count[index] particles each interval.
                        for (int i = 0; i < count[index]; i++)
                        {
                            particleGenerator[index].Emit(source[index].transform.position + new Vector3(0, 1, 0));
                        }
                        lastTime = Time.time;
                    }

                    // Yielding null re-checks once per frame, so emission timing is only as fine
                    // as the frame rate.
                    yield return null;
                }
            }
        }
    }
