// Stand-in for the engine's 2D physics (UnityEngine): bodies move by their velocity each physics step,
// with no gravity and no collision response; overlapping colliders send trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, angularVelocity;
        public RigidbodyConstraints2D constraints;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 half => Vector2.zero;

        internal Vector2 center
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            }
        }
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
        internal bool live => !dead && enabled && gameObject.activeInHierarchy;

        /// <summary>
        /// Both shapes are compared as axis-aligned boxes, so a circle counts as its bounding
        /// square and rotation is ignored; Unity tests the real, rotated shapes.
        /// </summary>
        internal bool overlaps(Collider2D o)
        {
            Vector2 d = center - o.center, h = half, oh = o.half;
            return Mathf.Abs(d.x) < h.x + oh.x && Mathf.Abs(d.y) < h.y + oh.y;
        }

        public bool IsTouching(Collider2D other) => Physics2D.touching(this).Contains(other);
        public bool IsTouchingLayers(int layerMask = -1) => Physics2D.touching(this).Any(c => (layerMask & (1 << c.gameObject.layer)) != 0);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => new Vector2(Mathf.Abs(size.x * transform.lossyScale.x) / 2, Mathf.Abs(size.y * transform.lossyScale.y) / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 half => new Vector2(Mathf.Abs(radius * transform.lossyScale.x), Mathf.Abs(radius * transform.lossyScale.y));
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
            else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        /// <summary>The collider under a point (the game casts with a zero direction only).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored, and the last listed collider holding the origin is
            // returned; Unity casts a ray along the direction and reports the nearest hit.
            Collider2D hit = colliders().LastOrDefault(c =>
                Mathf.Abs(origin.x - c.center.x) <= c.half.x && Mathf.Abs(origin.y - c.center.y) <= c.half.y);
            return new RaycastHit2D { collider = hit };
        }

        static List<Collider2D> colliders() => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        internal static void reset() { pairs.Clear(); ignored.Clear(); }

        internal static IEnumerable<Collider2D> touching(Collider2D c)
            => pairs.Where(p => p.Item1 == c && p.Item2.live).Select(p => p.Item2);

        /// <summary>One physics step: move the bodies, then send the trigger messages of the overlaps.</summary>
        internal static void step()
        {
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
                if (rb.constraints != RigidbodyConstraints2D.FreezeAll)
                {
                    rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                    rb.transform.Rotate(0, 0, rb.angularVelocity * Time.fixedDeltaTime);
                }
            List<Collider2D> all = colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.body, rb = b.body;
                    // Each overlapping pair is treated as a trigger, with no isTrigger check;
                    // Unity sends OnTrigger messages only when one of the two colliders is a
                    // trigger and sends collision messages otherwise.
                    if ((ra == null && rb == null) || ra == rb || ignored.Contains((a, b)) || !a.overlaps(b)) continue;
                    now.Add((a, b));
                    now.Add((b, a));
                }
            HashSet<(Collider2D, Collider2D)> before = pairs;
            pairs = now;
            foreach (var p in now) if (p.Item1.live && p.Item2.live) tell(p.Item1, before.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", p.Item2);
            foreach (var p in before) if (!now.Contains(p) && !p.Item1.dead) tell(p.Item1, "OnTriggerExit2D", p.Item2);
        }

        static void tell(Collider2D to, string message, Collider2D other)
        {
            foreach (MonoBehaviour mb in to.gameObject.comps.OfType<MonoBehaviour>().ToList())
                if (mb.enabled && mb.started) Engine.call(mb, message, other);
        }
    }
}
