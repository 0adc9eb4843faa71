// Stand-in for UnityEngine.NavMeshAgent (path finding is not rebuilt): each frame the agent moves
// straight at its destination at its speed.
namespace UnityEngine
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;

        // With no path finding, the next corner of the path is the destination itself.
        public Vector3 steeringTarget { get { return destination; } }

        void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
