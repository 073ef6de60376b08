// Plain stand-in for the Unity engine (not the engine): simple physics. Colliders are boxes the
// size of their object's scale; non-kinematic rigidbodies move by their forces, gravity and drag,
// and are pushed out of solid colliders. Overlaps send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public bool isKinematic;
        public Vector3 velocity;
        private Vector3 force, impulse;

        // A force acts over the next physics step; an impulse adds impulse / mass to the velocity there.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse)
                impulse += force;
            else
                this.force += force;
        }

        internal void Integrate(float dt)
        {
            velocity += (force / mass + Physics.gravity) * dt + impulse / mass;
            velocity *= Math.Max(0, 1 - drag * dt);
            force = impulse = new Vector3();
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 min { get { return transform.position - Extent(); } }
        internal Vector3 max { get { return transform.position + Extent(); } }

        /// <summary>
        /// The box always matches the object's scale; Unity's BoxCollider has its own size and
        /// center, which the object's scale then scales.
        /// </summary>
        private Vector3 Extent()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
        }
    }

    public class BoxCollider : Collider
    {
    }

    // Moves its object; no collider of its own.
    public class CharacterController : Component
    {
        public void Move(Vector3 motion)
        {
            // Move shifts the object through anything in its way, whereas Unity's
            // CharacterController is stopped by colliders and slides along them.
            transform.position += motion;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        // Boxes closer than this touch.
        private const float Skin = 0.01f;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        // The enabled colliders that the sphere touches.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => (position - Clamp(position, c.min, c.max)).magnitude <= radius).ToArray();
        }

        private static List<Collider> Colliders()
        {
            return Host.objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        private static Vector3 Clamp(Vector3 v, Vector3 lo, Vector3 hi)
        {
            return new Vector3(Math.Clamp(v.x, lo.x, hi.x), Math.Clamp(v.y, lo.y, hi.y), Math.Clamp(v.z, lo.z, hi.z));
        }

        // How far the two boxes overlap on each axis; negative where they are apart.
        private static Vector3 Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return new Vector3(Math.Min(aMax.x, bMax.x) - Math.Max(aMin.x, bMin.x), Math.Min(aMax.y, bMax.y) - Math.Max(aMin.y, bMin.y), Math.Min(aMax.z, bMax.z) - Math.Max(aMin.z, bMin.z));
        }

        private static bool Moves(Collider c)
        {
            return c.gameObject.rigidbody != null && !c.gameObject.rigidbody.isKinematic;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Host.objects.Select(g => g.rigidbody).Where(b => b != null && !b.isKinematic).ToList())
                body.Integrate(dt);
            List<Collider> colliders = Colliders();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs are checked when either object has any Rigidbody, so a kinematic body
                    // against a solid collider without one gets OnCollision messages, which Unity
                    // sends only when a non-kinematic Rigidbody takes part.
                    if (a.gameObject == b.gameObject || (a.gameObject.rigidbody == null && b.gameObject.rigidbody == null))
                        continue;
                    Vector3 overlap = Overlap(a, b);
                    if (Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)) < -Skin)
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    string message = (trigger ? "OnTrigger" : "OnCollision") + (touching.ContainsKey((a, b)) ? "Stay" : "Enter");
                    now[(a, b)] = trigger;
                    Vector3 point = (Clamp(a.min, b.min, b.max) + Clamp(a.max, b.min, b.max)) / 2;
                    if (!trigger)
                        PushOut(Moves(a) ? a : b, Moves(a) ? b : a, dt);
                    Send(a, b, message, trigger, point);
                    Send(b, a, message, trigger, point);
                }
            foreach (var pair in touching.Keys.Where(p => !now.ContainsKey(p) && p.Item1.gameObject && p.Item2.gameObject))
            {
                string message = touching[pair] ? "OnTriggerExit" : "OnCollisionExit";
                Send(pair.Item1, pair.Item2, message, touching[pair], new Vector3());
                Send(pair.Item2, pair.Item1, message, touching[pair], new Vector3());
            }
            touching = now;
        }

        // Pushes the moving body out along the axis on which it was apart before this step's move.
        private static void PushOut(Collider body, Collider other, float dt)
        {
            Rigidbody rb = body.gameObject.rigidbody;
            if (!Moves(body))
                return;
            Vector3 moved = rb.velocity * dt, pen = Overlap(body, other);
            bool apartY = body.min.y - moved.y >= other.max.y - Skin || body.max.y - moved.y <= other.min.y + Skin;
            bool apartX = body.min.x - moved.x >= other.max.x - Skin || body.max.x - moved.x <= other.min.x + Skin;
            Vector3 delta = body.transform.position - other.transform.position;
            if (apartY || (!apartX && pen.y < pen.x))
            {
                float side = delta.y >= 0 ? 1 : -1;
                body.transform.position += new Vector3(0, Math.Max(pen.y, 0) * side, 0);
                if (rb.velocity.y * side < 0)
                    rb.velocity.y = 0;
            }
            else
            {
                float side = delta.x >= 0 ? 1 : -1;
                body.transform.position += new Vector3(Math.Max(pen.x, 0) * side, 0, 0);
                if (rb.velocity.x * side < 0)
                    rb.velocity.x = 0;
            }
        }

        private static void Send(Collider to, Collider other, string message, bool trigger, Vector3 point)
        {
            object arg = trigger ? other : new Collision { collider = other, contacts = new[] { new ContactPoint { point = point } } };
            // Messages reach only the scripts on the collider's own object; Unity also sends them
            // to the object holding the Rigidbody when the collider sits on its child.
            foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                GameObject.Call(script, message, arg);
        }
    }
}
