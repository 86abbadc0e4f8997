// Stand-in for Unity's 2D physics (the engine is not in this repository): box, circle and polygon colliders
// in world space, Physics2D.Raycast/RaycastAll as a point query (every caller casts with a zero direction),
// OnTriggerEnter2D/Exit2D when a trigger pair starts or stops overlapping (one of them on a non-static
// Rigidbody2D, as in Unity), and Rigidbody2D moving a dynamic body by its velocity, forces and gravity. The only
// collision response: a dynamic body's solid (non-trigger) colliders stop against solid colliders that have no
// dynamic body of their own, and its velocity along that axis becomes zero (no bounce, friction, spin or
// body-against-body contact). One physics unit is 100 screen pixels (a camera canvas at scale 0.01).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public sealed class Rigidbody2D : Component
    {
        RigidbodyType2D type = RigidbodyType2D.Dynamic;

        /// <summary>A static body stops, as in Unity.</summary>
        public RigidbodyType2D bodyType
        {
            get => type;
            set { type = value; if (value == RigidbodyType2D.Static) { velocity = Vector2.zero; angularVelocity = 0f; } }
        }
        public float gravityScale = 1f;
        public float mass = 1f;
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;
        [NonSerialized] internal Vector2 force;

        public Vector2 position
        {
            get => (Vector2)transform.position / Physics2D.PixelsPerUnit;
            set => transform.position = new Vector3(value.x * Physics2D.PixelsPerUnit, value.y * Physics2D.PixelsPerUnit, transform.position.z);
        }

        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) velocity += f / mass;
            else force += f;
        }

        internal void Step(float dt)
        {
            // With simulated off, only this body's own motion stops; its colliders still take part
            // in raycasts, triggers and blocking. In Unity, they leave the physics world
            // altogether.
            if (bodyType != RigidbodyType2D.Dynamic || !simulated) { force = Vector2.zero; return; }
            velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
            force = Vector2.zero;
            Physics2D.MoveAgainstSolids(this, velocity * Physics2D.PixelsPerUnit * dt);
            if (angularVelocity != 0f) transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        /// <summary>The outline in world space (a circle is given by CircleShape instead).</summary>
        internal abstract Vector2[] WorldPolygon();

        internal virtual bool IsCircle => false;

        public bool OverlapPoint(Vector2 point)
        {
            if (IsCircle)
            {
                var c = (CircleCollider2D)this;
                return (point - c.WorldCenter).sqrMagnitude <= c.WorldRadius * c.WorldRadius;
            }
            return Physics2D.Inside(WorldPolygon(), point);
        }

        internal Vector2[] Transformed(Vector2[] local)
        {
            var result = new Vector2[local.Length];
            for (int i = 0; i < local.Length; i++) result[i] = transform.TransformPoint(local[i] + offset);
            return result;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2[] WorldPolygon()
        {
            float x = size.x / 2f, y = size.y / 2f;
            return Transformed(new[] { new Vector2(-x, -y), new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y) });
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool IsCircle => true;
        internal Vector2 WorldCenter => transform.TransformPoint(offset);
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override Vector2[] WorldPolygon() => new[] { WorldCenter };
    }

    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(0f, 0.5f), new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f) };

        internal override Vector2[] WorldPolygon() => Transformed(points);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        /// <summary>
        /// Always zero here, unlike Unity, where a hit reports how far along the ray it lies.
        /// </summary>
        public float distance => 0f;
        public Transform transform => collider != null ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const float PixelsPerUnit = 100f;
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> ActiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        /// <summary>A point query when direction is zero: the colliders under the point, topmost first.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            // Direction and distance are never read, so a non-zero direction still tests only the
            // origin; Unity sweeps the ray and orders hits by distance. Hits run from the last
            // active collider to the first.
            var hits = new List<RaycastHit2D>();
            List<Collider2D> all = ActiveColliders();
            for (int i = all.Count - 1; i >= 0; i--)
                if (all[i].OverlapPoint(origin)) hits.Add(new RaycastHit2D { collider = all[i], point = origin });
            return hits.ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            RaycastHit2D[] hits = RaycastAll(origin, direction, distance);
            // The first entry of RaycastAll, so the last active collider under the point, rather
            // than the nearest hit along the ray as in Unity.
            return hits.Length > 0 ? hits[0] : default(RaycastHit2D);
        }

        internal static void Simulate(float dt)
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is Rigidbody2D body) body.Step(dt);

            List<Collider2D> all = ActiveColliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || !Moves(a, b) || a.attachedRigidbody == b.attachedRigidbody && a.attachedRigidbody != null) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now)
                if (!touching.Contains(pair)) Send(pair, "OnTriggerEnter2D");
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2) Send(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>Moves a body by delta (pixels), one axis at a time in steps of at most a pixel, stopping before its solid
        /// colliders would touch a solid collider with no dynamic body (ones they touch already don't hold it); a stopped
        /// axis loses its velocity.</summary>
        internal static void MoveAgainstSolids(Rigidbody2D body, Vector2 delta)
        {
            var own = new List<Collider2D>();
            var solids = new List<Collider2D>();
            foreach (Collider2D c in ActiveColliders())
            {
                if (c.isTrigger) continue;
                Rigidbody2D r = c.attachedRigidbody;
                if (r == body) own.Add(c);
                else if (r == null || r.bodyType != RigidbodyType2D.Dynamic) solids.Add(c);
            }
            if (!Slide(body.transform, own, solids, new Vector2(delta.x, 0f))) body.velocity.x = 0f;
            if (!Slide(body.transform, own, solids, new Vector2(0f, delta.y))) body.velocity.y = 0f;
        }

        /// <summary>One axis of MoveAgainstSolids; false when stopped.</summary>
        static bool Slide(Transform moved, List<Collider2D> own, List<Collider2D> solids, Vector2 delta)
        {
            List<Collider2D> holding = solids.FindAll(s => !own.Exists(o => Overlap(o, s)));
            Vector3 start = moved.position;
            int steps = holding.Count == 0 || own.Count == 0 ? 1 : Math.Max(1, (int)Math.Ceiling(delta.magnitude));
            for (int i = 1; i <= steps; i++)
            {
                moved.position = start + (Vector3)(delta * ((float)i / steps));
                if (holding.Exists(s => own.Exists(o => Overlap(o, s))))
                {
                    moved.position = start + (Vector3)(delta * ((float)(i - 1) / steps));
                    return false;
                }
            }
            return true;
        }

        static bool Moves(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            return (ra != null && ra.bodyType != RigidbodyType2D.Static) || (rb != null && rb.bodyType != RigidbodyType2D.Static);
        }

        static void Send((Collider2D, Collider2D) pair, string message)
        {
            foreach (Component c in pair.Item1.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Engine.Call(mb, message, pair.Item2);
            foreach (Component c in pair.Item2.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Engine.Call(mb, message, pair.Item1);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a.IsCircle && b.IsCircle)
            {
                var ca = (CircleCollider2D)a; var cb = (CircleCollider2D)b;
                float r = ca.WorldRadius + cb.WorldRadius;
                return (ca.WorldCenter - cb.WorldCenter).sqrMagnitude <= r * r;
            }
            if (a.IsCircle || b.IsCircle)
            {
                var c = (CircleCollider2D)(a.IsCircle ? a : b);
                Vector2[] poly = (a.IsCircle ? b : a).WorldPolygon();
                if (Inside(poly, c.WorldCenter)) return true;
                for (int i = 0; i < poly.Length; i++)
                    if (DistanceToSegment(c.WorldCenter, poly[i], poly[(i + 1) % poly.Length]) <= c.WorldRadius) return true;
                return false;
            }
            Vector2[] pa = a.WorldPolygon(), pb = b.WorldPolygon();
            for (int i = 0; i < pa.Length; i++)
                for (int j = 0; j < pb.Length; j++)
                    if (SegmentsCross(pa[i], pa[(i + 1) % pa.Length], pb[j], pb[(j + 1) % pb.Length])) return true;
            return Inside(pa, pb[0]) || Inside(pb, pa[0]);
        }

        internal static bool Inside(Vector2[] poly, Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
            {
                if ((poly[i].y > p.y) != (poly[j].y > p.y) &&
                    p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                    inside = !inside;
            }
            if (inside) return true;
            for (int i = 0; i < poly.Length; i++)
                if (DistanceToSegment(p, poly[i], poly[(i + 1) % poly.Length]) < 1e-3f) return true;
            return false;
        }

        static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a;
            float len = ab.sqrMagnitude;
            float t = len > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / len) : 0f;
            return (p - (a + ab * t)).magnitude;
        }

        static float Cross(Vector2 a, Vector2 b) => a.x * b.y - a.y * b.x;

        static bool SegmentsCross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            float d1 = Cross(b - a, c - a), d2 = Cross(b - a, d - a), d3 = Cross(d - c, a - c), d4 = Cross(d - c, b - c);
            return ((d1 > 0f) != (d2 > 0f)) && ((d3 > 0f) != (d4 > 0f));
        }

        internal static void Reset() { touching.Clear(); }
    }
}
