// Stand-in for the Unity engine's 2D physics (UnityEngine): boxes, bodies moved by velocity and
// gravity, static solid boxes as ground, trigger messages and overlap queries, plainly. Not Unity's
// own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1f;

        /// <summary>Touching counts as well as overlapping.</summary>
        public bool IsTouchingLayers(int layerMask)
        {
            var own = GetComponent<Collider2D>();
            return own != null && FindObjectsOfType<Collider2D>().Any(c => c != own && (layerMask & 1 << c.gameObject.layer) != 0 && Physics2D.Overlap(own, c, 0.01f));
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Bounds bounds => new Bounds { center = transform.position };
        internal Vector2 Half => ((BoxCollider2D)this).size * 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new(1f, 1f);
    }

    public static class Physics2D
    {
        public const float Gravity = -9.81f;
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new();

        /// <summary>Boxes overlap, or come within margin of each other.</summary>
        internal static bool Overlap(Collider2D a, Collider2D b, float margin)
        {
            Vector2 d = a.transform.position - b.transform.position, reach = a.Half + b.Half;
            return Math.Abs(d.x) < reach.x + margin && Math.Abs(d.y) < reach.y + margin;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c =>
            {
                Vector2 center = c.transform.position, half = c.Half;
                var nearest = new Vector2(Math.Clamp(point.x, center.x - half.x, center.x + half.x), Math.Clamp(point.y, center.y - half.y, center.y + half.y));
                return (layerMask & 1 << c.gameObject.layer) != 0 && Vector2.Distance(point, nearest) <= radius;
            });

        internal static void Simulate(float dt)
        {
            var colliders = Object.FindObjectsOfType<Collider2D>();
            var hasBody = colliders.Select(c => c.GetComponent<Rigidbody2D>() != null).ToArray();
            var ground = colliders.Where((c, i) => !c.isTrigger && !hasBody[i]).ToList();
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                rb.linearVelocity.y += Gravity * rb.gravityScale * dt;
                rb.transform.position += (Vector3)(rb.linearVelocity * dt);
                var box = rb.GetComponent<Collider2D>();
                if (box != null && !box.isTrigger) ground.ForEach(g => PushOut(rb, box, g));
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (hasBody[i] || hasBody[j]) && Overlap(a, b, 0f)) now.Add((a, b));
                }
            foreach (var pair in now.Except(contacts).ToList())
            {
                contacts.Add(pair);
                Tell(pair, "OnTriggerEnter2D");
            }
            foreach (var pair in contacts.Except(now).ToList()) Forget(pair);
        }

        /// <summary>Moves the body's box out of a static box along the shallower axis and stops it on that axis.</summary>
        private static void PushOut(Rigidbody2D rb, Collider2D box, Collider2D ground)
        {
            Vector2 d = box.transform.position - ground.transform.position, reach = box.Half + ground.Half;
            float dx = reach.x - Math.Abs(d.x), dy = reach.y - Math.Abs(d.y);
            if (dx <= 0f || dy <= 0f) return;
            if (dx < dy)
            {
                rb.transform.position += new Vector3(Math.Sign(d.x) * dx, 0f);
                if (rb.linearVelocity.x * d.x < 0f) rb.linearVelocity.x = 0f;
            }
            else
            {
                rb.transform.position += new Vector3(0f, Math.Sign(d.y) * dy);
                if (rb.linearVelocity.y * d.y < 0f) rb.linearVelocity.y = 0f;
            }
        }

        /// <summary>Ends every contact of a collider that is gone.</summary>
        internal static void Forget(Collider2D c) => contacts.Where(p => ReferenceEquals(p.Item1, c) || ReferenceEquals(p.Item2, c)).ToList().ForEach(Forget);

        private static void Forget((Collider2D, Collider2D) pair)
        {
            contacts.Remove(pair);
            Tell(pair, "OnTriggerExit2D");
        }

        private static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            if (!pair.a.destroyed) pair.a.gameObject.SendMessage(message, pair.b);
            if (!pair.b.destroyed) pair.b.gameObject.SendMessage(message, pair.a);
        }
    }
}
