// Stand-in for Unity's physics: bodies, colliders and collisions keep what they are told; there
// is no simulation. Contacts and triggers are delivered by the host (Host.Collide, Host.Trigger).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                default: velocity += force / mass * Time.fixedDeltaTime; break;
            }
        }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
        public void Sleep() { velocity = Vector3.zero; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float mass = 20f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        // No geometry is simulated, so a ray hits nothing.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
        public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }
}

namespace UnityEngine
{
    // Host hooks of the physics: the host says what touches what.
    public static partial class Host
    {
        // The objects that hear of a contact: the one touched and, when it has no body, the body
        // it belongs to.
        static IEnumerable<GameObject> Receivers(GameObject go)
        {
            yield return go;
            if (go.GetComponent<Rigidbody>() == null)
            {
                var body = go.GetComponentInParent<Rigidbody>();
                if (body != null) yield return body.gameObject;
            }
        }

        // A contact between two objects at the given closing speed: OnCollisionEnter, then one
        // OnCollisionStay, on both.
        public static void Collide(GameObject a, GameObject b, float speed)
        {
            var direction = (b.transform.position - a.transform.position).normalized;
            if (direction == Vector3.zero) direction = Vector3.forward;
            foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay" })
            {
                foreach (var r in Receivers(a)) r.SendMessage(message, new Collision { gameObject = b, relativeVelocity = direction * speed }, SendMessageOptions.DontRequireReceiver);
                foreach (var r in Receivers(b)) r.SendMessage(message, new Collision { gameObject = a, relativeVelocity = -direction * speed }, SendMessageOptions.DontRequireReceiver);
            }
        }

        // An object entering a trigger: OnTriggerEnter on both, each with the other's collider.
        public static void Trigger(GameObject a, GameObject b)
        {
            var ca = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
            var cb = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
            foreach (var r in Receivers(a)) r.SendMessage("OnTriggerEnter", cb, SendMessageOptions.DontRequireReceiver);
            foreach (var r in Receivers(b)) r.SendMessage("OnTriggerEnter", ca, SendMessageOptions.DontRequireReceiver);
        }
    }
}
