// Stand-in for Unity's physics (UnityEngine): every collider is a sphere, bodies move in a straight
// line at their velocity, and contacts are found by sweeping each body along its move, so that a fast
// laser does not pass through what it meets. As in Unity, a contact needs a body on one side.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>A force along the body's own axes, applied for one physics step.</summary>
        public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * (Time.fixedDeltaTime / mass);
    }

    public class Collision
    {
        internal Collision(Collider other) => collider = other;

        public Collider collider { get; }
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal static readonly Dictionary<(int, int), (SphereCollider, SphereCollider)> contacts = new Dictionary<(int, int), (SphereCollider, SphereCollider)>();

        /// <summary>The nearest collider that the ray meets, ignoring one that holds the ray's origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (SphereCollider c in Host.Live<SphereCollider>())
            {
                Vector3 toCenter = c.transform.position - origin;
                float along = Vector3.Dot(toCenter, d);
                float offAxis = Vector3.Dot(toCenter, toCenter) - along * along;
                if (toCenter.magnitude < c.radius || along < 0 || offAxis > c.radius * c.radius)
                    continue;
                float distance = along - (float)System.Math.Sqrt(c.radius * c.radius - offAxis);
                if (hitInfo.collider is null || distance < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            }
            return !(hitInfo.collider is null);
        }

        /// <summary>
        /// Bodies keep their velocity through every contact and feel no gravity, and only the Enter
        /// messages and OnTriggerExit are sent; Unity also stops or bounces solid bodies, applies
        /// gravity by default, and sends Stay messages and OnCollisionExit.
        /// </summary>
        internal static void Simulate(float deltaTime)
        {
            List<SphereCollider> colliders = Host.Live<SphereCollider>();
            Dictionary<(int, int), (SphereCollider, SphereCollider)> touching = new Dictionary<(int, int), (SphereCollider, SphereCollider)>();
            foreach (Rigidbody body in Host.Live<Rigidbody>())
            {
                Vector3 from = body.transform.position, to = from + body.velocity * deltaTime;
                body.transform.position = to;
                foreach (SphereCollider a in colliders.Where(c => c.gameObject == body.gameObject))
                    foreach (SphereCollider b in colliders.Where(c => c.gameObject != body.gameObject))
                        if (Distance(b.transform.position, from, to) <= a.radius + b.radius)
                            touching[a.id < b.id ? (a.id, b.id) : (b.id, a.id)] = (a, b);
            }
            foreach (var (key, (a, b)) in touching)
                if (!contacts.ContainsKey(key))
                    Message(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
            foreach (var (key, (a, b)) in contacts)
                if (!touching.ContainsKey(key) && (a.isTrigger || b.isTrigger) && colliders.Contains(a) && colliders.Contains(b))
                    Message(a, b, "OnTriggerExit");
            contacts.Clear();
            foreach (var pair in touching)
                contacts.Add(pair.Key, pair.Value);
        }

        static void Message(SphereCollider a, SphereCollider b, string name)
        {
            bool trigger = name != "OnCollisionEnter";
            Host.Send(a.gameObject, name, trigger ? b : new Collision(b));
            Host.Send(b.gameObject, name, trigger ? a : new Collision(a));
        }

        static float Distance(Vector3 point, Vector3 from, Vector3 to)
        {
            Vector3 move = to - from;
            float squared = Vector3.Dot(move, move);
            float t = squared > 0 ? System.Math.Clamp(Vector3.Dot(point - from, move) / squared, 0f, 1f) : 0f;
            return Vector3.Distance(from + move * t, point);
        }
    }
}
