// Stand-in for Unity's physics API (not the real thing): boxes, rays and a simple rigidbody step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse = 1 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider == null ? null : collider.transform;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        internal Collision(GameObject other) { gameObject = other; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = new Vector3(0f, 0f, 0f);
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        // World-space axis-aligned box.
        internal void Box(out Vector3 lo, out Vector3 hi)
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            Quaternion q = t.rotation;
            Vector3 c = t.position + q * new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            // Half extents of the rotated box, as an enclosing axis-aligned box (exact for 90-degree turns).
            Vector3 a = q * new Vector3(size.x * s.x / 2f, 0f, 0f), b = q * new Vector3(0f, size.y * s.y / 2f, 0f), d = q * new Vector3(0f, 0f, size.z * s.z / 2f);
            Vector3 h = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(d.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(d.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(d.z));
            lo = c - h; hi = c + h;
        }
    }

    public static class Physics
    {
        const int DefaultMask = ~4; // all layers but 2, "Ignore Raycast"
        public static bool autoSimulation { get; set; } = true;

        /// <summary>
        /// Only BoxColliders are tested, so unlike Unity's Raycast, a ray in this stub passes
        /// through every other collider shape.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray.origin, ray.direction, float.PositiveInfinity, DefaultMask, out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Cast(ray.origin, ray.direction, maxDistance, layerMask, out hitInfo);
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => Cast(ray.origin, ray.direction, maxDistance, layerMask, out _);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Cast(origin, direction, maxDistance, layerMask, out _);

        /// <summary>
        /// Only BoxColliders are found, and a rotated box is measured by its enclosing axis-aligned
        /// box, so this can return colliders that Unity's OverlapSphere would not.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> r = new List<Collider>();
            foreach (BoxCollider c in Boxes(layerMask, null))
            {
                c.Box(out Vector3 lo, out Vector3 hi);
                float dx = Math.Max(Math.Max(lo.x - position.x, position.x - hi.x), 0f), dy = Math.Max(Math.Max(lo.y - position.y, position.y - hi.y), 0f), dz = Math.Max(Math.Max(lo.z - position.z, position.z - hi.z), 0f);
                if (dx * dx + dy * dy + dz * dz <= radius * radius) r.Add(c);
            }
            return r.ToArray();
        }

        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int mask, out RaycastHit hit)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (BoxCollider c in Boxes(mask, null))
            {
                c.Box(out Vector3 lo, out Vector3 hi);
                if (Slab(origin, d, lo, hi, out float t) && t <= best)
                {
                    best = t; found = true;
                    hit = new RaycastHit { point = origin + d * t, collider = c };
                }
            }
            return found;
        }

        // Ray against box; a ray starting inside the box does not hit it, as in Unity.
        static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float t)
        {
            float[] O = { o.x, o.y, o.z }, D = { d.x, d.y, d.z }, L = { lo.x, lo.y, lo.z }, H = { hi.x, hi.y, hi.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (D[i] == 0f) { if (O[i] < L[i] || O[i] > H[i]) { t = 0f; return false; } continue; }
                float t1 = (L[i] - O[i]) / D[i], t2 = (H[i] - O[i]) / D[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            t = near;
            return near <= far && near >= 0f;
        }

        // Enabled BoxColliders of active scene objects on the mask's layers (except those of one object).
        internal static IEnumerable<BoxCollider> Boxes(int mask, GameObject except)
        {
            foreach (GameObject g in Engine.objects.ToArray())
            {
                if (g == except || g == null || !g.activeInHierarchy || ((mask >> g.layer) & 1) == 0) continue;
                BoxCollider c = g.GetComponent<BoxCollider>();
                if (c != null) yield return c;
            }
        }

        internal static bool Overlap(Vector3 lo1, Vector3 hi1, Vector3 lo2, Vector3 hi2) =>
            lo1.x <= hi2.x && lo2.x <= hi1.x && lo1.y <= hi2.y && lo2.y <= hi1.y && lo1.z <= hi2.z && lo2.z <= hi1.z;
    }

    public class Rigidbody : Component
    {
        const float Step = 0.02f; // Unity's fixed step: a continuous force acts for one step
        static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, detectCollisions = true;

        /// <summary>
        /// The mode is ignored and there is no mass here: the force is added to velocity as given,
        /// while Unity's Impulse mode divides it by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
        /// <summary>
        /// Inertia is taken as 1 here, while Unity scales the torque by the inverse inertia tensor.
        /// </summary>
        public void AddTorque(Vector3 torque) { angularVelocity += torque * Step; }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 p = transform.position, from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            float dist = Vector3.Distance(p, explosionPosition);
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float k = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            velocity += (p - from).normalized * (explosionForce * k * Step);
        }

        /// <summary>
        /// Gravity is a fixed 9.81 downward, the step is the frame's deltaTime rather than a fixed
        /// step, and bodies are never pushed apart: a contact only sends OnCollisionEnter.
        /// </summary>
        internal override void EngineTick()
        {
            if (!Physics.autoSimulation) return;
            float dt = Time.deltaTime;
            if (!isKinematic)
            {
                velocity.y -= 9.81f * dt;
                transform.position += velocity * dt;
                transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
            }
            if (detectCollisions) Contacts();
        }

        // Raises OnCollisionEnter on both objects when a new overlap with another object's box starts.
        void Contacts()
        {
            GameObject me = gameObject;
            BoxCollider own = me.GetComponent<BoxCollider>();
            Vector3 lo, hi;
            if (own != null) own.Box(out lo, out hi); else lo = hi = transform.position;
            HashSet<GameObject> now = new HashSet<GameObject>();
            foreach (BoxCollider c in Physics.Boxes(~0, me))
            {
                c.Box(out Vector3 l2, out Vector3 h2);
                if (Physics.Overlap(lo, hi, l2, h2)) now.Add(c.gameObject);
            }
            contacts.RemoveWhere(k => k.Item1 == null || k.Item2 == null || ((k.Item1 == me || k.Item2 == me) && !now.Contains(k.Item1 == me ? k.Item2 : k.Item1)));
            foreach (GameObject o in now)
            {
                if (!contacts.Add(Key(me, o))) continue;
                me.Send("OnCollisionEnter", new Collision(o));
                o.Send("OnCollisionEnter", new Collision(me));
            }
        }

        static (GameObject, GameObject) Key(GameObject a, GameObject b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
    }
}
