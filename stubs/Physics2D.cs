// A plain stand-in for the Unity engine, not the engine: 2D bodies and colliders as axis-aligned
// boxes, with no gravity and no collision response, and the queries that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Unity's base Collider2D has no size: box and capsule colliders carry one, and an edge
        /// collider holds points. Here every kind is a box of this size.
        /// </summary>
        public Vector2 size { get; set; } = new Vector2(1, 1);

        public Vector2 offset { get; set; }

        public bool isTrigger { get; set; }

        /// <summary>
        /// The box ignores the transform's scale and rotation, which Unity applies to a collider's
        /// shape.
        /// </summary>
        Vector2 min => (Vector2)transform.position + offset - size * 0.5f;

        Vector2 max => (Vector2)transform.position + offset + size * 0.5f;

        public bool IsTouchingLayers(int layerMask) =>
            Engine.All<Collider2D>().Any(c => c.gameObject != gameObject && LayerMask.Holds(layerMask, c) && Overlaps(c));

        internal bool Overlaps(Collider2D other) =>
            min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y;

        internal bool Contains(Vector2 point) => min.x <= point.x && point.x <= max.x && min.y <= point.y && point.y <= max.y;

        /// <summary>
        /// The fraction of the segment from start, start + delta at which it enters this box, or
        /// infinity where it misses.
        /// </summary>
        internal float Entry(Vector2 start, Vector2 delta)
        {
            float near = 0, far = 1;
            Slab(start.x, delta.x, min.x, max.x, ref near, ref far);
            Slab(start.y, delta.y, min.y, max.y, ref near, ref far);
            return near <= far ? near : float.PositiveInfinity;
        }

        static void Slab(float start, float delta, float low, float high, ref float near, ref float far)
        {
            if (delta == 0)
            {
                far = start < low || start > high ? -1 : far;
                return;
            }
            float a = (low - start) / delta, b = (high - start) / delta;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    /// <summary>
    /// The joint holds nothing here. An enabled joint does not keep the two bodies together, as it
    /// would in Unity.
    /// </summary>
    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        /// <summary>
        /// The project's layer names by number, as its tag manager holds them.
        /// </summary>
        public static readonly string[] names = new string[32];

        int mask;

        public static implicit operator int(LayerMask layerMask) => layerMask.mask;

        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, name) => mask | 1 << NameToLayer(name));

        internal static bool Holds(int mask, Collider2D collider) => (mask & 1 << collider.gameObject.layer) != 0;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static bool queriesStartInColliders = true;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            Linecast(origin, origin + direction * (distance / direction.magnitude), layerMask);

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            Collider2D nearest = null;
            float nearestEntry = float.PositiveInfinity;
            foreach (Collider2D collider in Engine.All<Collider2D>())
            {
                if (!LayerMask.Holds(layerMask, collider) || !queriesStartInColliders && collider.Contains(start))
                {
                    continue;
                }
                float entry = collider.Entry(start, end - start);
                if (entry < nearestEntry)
                {
                    nearest = collider;
                    nearestEntry = entry;
                }
            }
            return new RaycastHit2D { collider = nearest };
        }

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.All<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            // Disabled colliders still take part here, unlike in Unity.
            List<Collider2D> colliders = Engine.All<Collider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
                    {
                        touching.Add((a, b));
                    }
                }
            }
            // Only entry messages are sent. Unity also sends the stay and exit messages, which
            // never come here.
            foreach ((Collider2D a, Collider2D b) in touching.Except(contacts))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                    Engine.SendMessage(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                }
            }
            contacts = touching;
        }
    }
}
