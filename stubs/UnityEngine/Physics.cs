// A stand-in for the Unity engine: plain 2D physics, velocities and box overlaps, no forces.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// A body here only moves at its velocity; Unity's dynamic Rigidbody2D also falls under
        /// gravity, gravityScale 1 by default.
        /// </summary>
        public Vector2 velocity;
        Vector2? target;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector2 position) => target = position;

        internal void Step()
        {
            position = target ?? position + velocity * Time.fixedDeltaTime;
            target = null;
        }
    }

    // A box around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Touches(Collider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        // Moves the bodies, then tells both objects of each pair of colliders that begins to overlap.
        internal static void Step()
        {
            var active = Engine.Objects.Where(o => o.activeSelf).ToList();
            active.ForEach(o => o.GetComponent<Rigidbody2D>()?.Step());
            var colliders = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var touching = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(b => !ignored.Contains((a.gameObject.layer, b.gameObject.layer)) && a.Touches(b)).Select(b => (a, b))).ToHashSet();
            // Only enter messages are sent, once per new overlap; Unity also sends Stay and Exit
            // messages and pushes dynamic bodies out of solid colliders, which here pass through
            // each other.
            foreach (var (a, b) in touching.Where(pair => !contacts.Contains(pair)))
            {
                Tell(a, b);
                Tell(b, a);
            }
            contacts.Clear();
            contacts.UnionWith(touching);
        }

        static void Tell(Collider2D self, Collider2D other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>())
            {
                Engine.Send(behaviour, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { collider = other });
            }
        }
    }
}
