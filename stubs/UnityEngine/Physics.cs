// Stand-in for the game engine, which can't be had here: plain physics with axis-aligned boxes,
// written from the scripts' calls. Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None, FreezePositionY }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        /// <summary>A force in the body's own space changes its velocity by force / mass times the step.</summary>
        public void AddRelativeForce(float x, float y, float z) => Push(transform.rotation * new Vector3(x, y, z));

        /// <summary>
        /// Pushes away from the position moved down by upwardsModifier, scaled by 1 - distance / radius;
        /// a body beyond the radius is left alone.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = (transform.position - explosionPosition).magnitude;
            if (distance <= explosionRadius)
                Push((transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized * (explosionForce * (1 - distance / explosionRadius)));
        }

        void Push(Vector3 force)
        {
            if (!isKinematic)
                velocity = velocity + force * (Time.deltaTime / mass);
        }

        internal void Move()
        {
            if (isKinematic)
                return;
            if (useGravity)
                velocity = velocity + Vector3.down * (9.81f * Time.deltaTime);
            Vector3 next = transform.position + velocity * Time.deltaTime;
            if (constraints == RigidbodyConstraints.FreezePositionY)
                next.y = transform.position.y;
            transform.position = next;
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        internal abstract Vector3 Size { get; }

        /// <summary>The box: size times localScale around the position.</summary>
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = Size, scale = transform.localScale;
            var half = new Vector3(Math.Abs(s.x * scale.x), Math.Abs(s.y * scale.y), Math.Abs(s.z * scale.z)) * 0.5f;
            min = transform.position - half;
            max = transform.position + half;
        }
    }

    public class BoxCollider : Collider
    {
        /// <summary>Host: the box's size before scaling.</summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Size => size;
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        /// <summary>Host: a mask from its bits.</summary>
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c =>
        {
            c.Box(out Vector3 min, out Vector3 max);
            var closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
            return (closest - position).sqrMagnitude <= radius * radius;
        }).ToArray();

        /// <summary>Keeps the nearest box within maxDistance whose object's layer is in the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (Collider c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                c.Box(out Vector3 min, out Vector3 max);
                Vector3 o = ray.origin, d = ray.direction;
                float near = 0, far = maxDistance;
                if (Slab(o.x, d.x, min.x, max.x, ref near, ref far) && Slab(o.y, d.y, min.y, max.y, ref near, ref far)
                    && Slab(o.z, d.z, min.z, max.z, ref near, ref far))
                {
                    hitInfo.collider = c;
                    maxDistance = near;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
                return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        internal static IEnumerable<Collider> Colliders() =>
            PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

        /// <summary>
        /// Bodies move, then each pair of overlapping boxes, one of them with a Rigidbody, gets its
        /// messages: a trigger pair Enter, Stay and Exit; a solid pair OnCollisionEnter once.
        /// Colliders join once their object's behaviours have started.
        /// </summary>
        internal static void Simulate()
        {
            foreach (GameObject o in PlayerLoop.objects.Where(o => o.activeInHierarchy).ToList())
                o.GetComponent<Rigidbody>()?.Move();
            var colliders = Colliders().Where(c => c.gameObject.components.OfType<MonoBehaviour>().All(b => b.started || !b.enabled)).ToList();
            var touching = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Overlap(a, b))
                        touching[(a, b)] = a.isTrigger || b.isTrigger;
                }
            foreach (var pair in touching)
            {
                bool stays = contacts.ContainsKey(pair.Key);
                if (pair.Value)
                    Tell(pair.Key, stays ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!stays)
                {
                    PlayerLoop.SendAll(pair.Key.Item1.gameObject, "OnCollisionEnter", new Collision(pair.Key.Item2.gameObject));
                    PlayerLoop.SendAll(pair.Key.Item2.gameObject, "OnCollisionEnter", new Collision(pair.Key.Item1.gameObject));
                }
            }
            foreach (var pair in contacts)
                if (pair.Value && !touching.ContainsKey(pair.Key) && colliders.Contains(pair.Key.Item1) && colliders.Contains(pair.Key.Item2))
                    Tell(pair.Key, "OnTriggerExit");
            contacts.Clear();
            foreach (var pair in touching)
                contacts.Add(pair.Key, pair.Value);
        }

        internal static void Forget() => contacts.Clear();

        static void Tell((Collider a, Collider b) pair, string message)
        {
            PlayerLoop.SendAll(pair.a.gameObject, message, pair.b);
            PlayerLoop.SendAll(pair.b.gameObject, message, pair.a);
        }

        static bool Overlap(Collider a, Collider b)
        {
            a.Box(out Vector3 aMin, out Vector3 aMax);
            b.Box(out Vector3 bMin, out Vector3 bMax);
            return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
        }
    }
}
