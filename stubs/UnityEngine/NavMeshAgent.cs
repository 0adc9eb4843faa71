// Stand-in for UnityEngine.NavMeshAgent (path finding is not rebuilt): once given a destination,
// each frame the agent moves straight at it at its speed.
namespace UnityEngine
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        bool hasPath;
        Vector3 target;

        public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }

        // With no path finding, the next corner of the path is the destination itself.
        public Vector3 steeringTarget { get { return destination; } }

        void Update()
        {
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}
