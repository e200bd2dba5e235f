// Stand-in for the physics engine's contacts: after bodies move at each fixed step, the colliders whose plain shapes
// overlap get the trigger and collision messages, and a dynamic body is pushed out of a solid one with its speed along
// the normal given back times the bounciness of the materials; a 2D body's point of contact moves with the body's
// turning too (a hinge's motor turns its body). No friction; a contact sets no body turning.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    static class Contacts
    {
        /// <summary>Where two shapes meet: the normal from the first to the second, how deep, and a point of the contact.</summary>
        struct Hit
        {
            public Vector3 normal, point;
            public float depth;
        }

        /// <summary>The pairs touching after the last step, and whether each is a trigger pair.</summary>
        static readonly Dictionary<(Collider, Collider), bool> touching3D = new Dictionary<(Collider, Collider), bool>();
        static readonly Dictionary<(Collider2D, Collider2D), bool> touching2D = new Dictionary<(Collider2D, Collider2D), bool>();

        static Contacts() => Engine.Resetting += () => { touching3D.Clear(); touching2D.Clear(); };

        internal static void Step3D()
        {
            var colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            var collisions = new List<(Collider a, Collider b, Hit hit, Vector3 relative, Vector3 impulse)>();
            // Only the overlap left after each step is tested, so a fast body can pass a thin
            // collider without any message, unlike Unity's continuous collision detection modes.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ba = a.attachedRigidbody, bb = b.attachedRigidbody;
                    bool trigger = a.isTrigger || b.isTrigger, dynamicA = ba != null && !ba.isKinematic, dynamicB = bb != null && !bb.isKinematic;
                    if ((ba == null && bb == null) || ba == bb || (!trigger && !dynamicA && !dynamicB) || !Overlap3D(a, b, out Hit hit)) continue;
                    now[(a, b)] = trigger;
                    if (trigger) continue;
                    Vector3 va = ba != null ? ba.velocity : Vector3.zero, vb = bb != null ? bb.velocity : Vector3.zero;
                    float inverseA = dynamicA ? 1 / ba.mass : 0, inverseB = dynamicB ? 1 / bb.mass : 0, share = hit.depth / (inverseA + inverseB);
                    // Bounciness here is the larger of the two materials' values. Unity's 3D
                    // physics averages them by default. So a ball with bounciness 0.8 on a floor
                    // with 0 keeps 0.8 of its approach speed here, but 0.4 in Unity.
                    float approach = Vector3.Dot(va - vb, hit.normal), bounce = Math.Max(a.sharedMaterial?.bounciness ?? 0, b.sharedMaterial?.bounciness ?? 0);
                    float push = approach > 0 ? (1 + bounce) * approach / (inverseA + inverseB) : 0;
                    // The whole depth is removed at once by moving the positions, whereas Unity's
                    // solver pushes bodies apart over steps, limited in 3D by
                    // Rigidbody.maxDepenetrationVelocity.
                    if (dynamicA) { ba.position -= hit.normal * share * inverseA; ba.velocity -= hit.normal * push * inverseA; }
                    if (dynamicB) { bb.position += hit.normal * share * inverseB; bb.velocity += hit.normal * push * inverseB; }
                    collisions.Add((a, b, hit, va - vb, hit.normal * push));
                }
            Report(touching3D, now, collisions.Select(c => (c.a, c.b,
                (object)new Collision(c.b, c.relative, new[] { new ContactPoint(c.hit.point, -c.hit.normal) }, c.impulse),
                (object)new Collision(c.a, -c.relative, new[] { new ContactPoint(c.hit.point, c.hit.normal) }, c.impulse))), "", other => new Collision(other, Vector3.zero));
        }

        internal static void Step2D()
        {
            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && (c.attachedRigidbody == null || c.attachedRigidbody.simulated)).ToList();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            var collisions = new List<(Collider2D a, Collider2D b, Hit hit, Vector2 relative)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ba = a.attachedRigidbody, bb = b.attachedRigidbody;
                    bool trigger = a.isTrigger || b.isTrigger, dynamicA = ba != null && !ba.isKinematic, dynamicB = bb != null && !bb.isKinematic;
                    if ((ba == null && bb == null) || ba == bb || (!trigger && !dynamicA && !dynamicB) || !Overlap2D(a, b, out Hit hit)) continue;
                    now[(a, b)] = trigger;
                    if (trigger) continue;
                    Vector2 va = ba != null ? ba.MotionAt(hit.point) : Vector2.zero, vb = bb != null ? bb.MotionAt(hit.point) : Vector2.zero, normal = hit.normal;
                    float inverseA = dynamicA ? 1 / ba.mass : 0, inverseB = dynamicB ? 1 / bb.mass : 0, share = hit.depth / (inverseA + inverseB);
                    float approach = Vector2.Dot(va - vb, normal), bounce = Math.Max(a.sharedMaterial?.bounciness ?? 0, b.sharedMaterial?.bounciness ?? 0);
                    float push = approach > 0 ? (1 + bounce) * approach / (inverseA + inverseB) : 0;
                    if (dynamicA) { ba.position -= normal * share * inverseA; ba.velocity -= normal * push * inverseA; }
                    if (dynamicB) { bb.position += normal * share * inverseB; bb.velocity += normal * push * inverseB; }
                    collisions.Add((a, b, hit, va - vb));
                }
            Report(touching2D, now, collisions.Select(c => (c.a, c.b,
                (object)new Collision2D(c.b, c.relative, new ContactPoint2D(c.hit.point, -c.hit.normal)),
                (object)new Collision2D(c.a, -c.relative, new ContactPoint2D(c.hit.point, c.hit.normal)))), "2D", other => new Collision2D(other, Vector2.zero));
        }

        /// <summary>Enter for the pairs that began touching, Stay for those still touching, Exit for those that parted.</summary>
        static void Report<C>(Dictionary<(C, C), bool> touching, Dictionary<(C, C), bool> now, IEnumerable<(C a, C b, object forA, object forB)> collisions, string suffix, Func<C, object> parted) where C : Component
        {
            foreach (var (a, b, forA, forB) in collisions)
            {
                string message = (touching.ContainsKey((a, b)) ? "OnCollisionStay" : "OnCollisionEnter") + suffix;
                Send(a, message, forA);
                Send(b, message, forB);
            }
            foreach (var pair in now.Where(p => p.Value))
            {
                string message = (touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter") + suffix;
                Send(pair.Key.Item1, message, pair.Key.Item2);
                Send(pair.Key.Item2, message, pair.Key.Item1);
            }
            foreach (var pair in touching.Where(p => !now.ContainsKey(p.Key)).ToList())
            {
                (C a, C b) = pair.Key;
                string message = (pair.Value ? "OnTriggerExit" : "OnCollisionExit") + suffix;
                Send(a, message, pair.Value ? b : parted(b));
                Send(b, message, pair.Value ? a : parted(a));
            }
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
        }

        /// <summary>To the scripts of the collider's object, and of its body's object when the body is on a parent.</summary>
        static void Send(Component collider, string message, object argument)
        {
            if (!collider) return;
            collider.gameObject.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
            Component body = collider is Collider c ? c.attachedRigidbody : (Component)((Collider2D)collider).attachedRigidbody;
            if (body && body.gameObject != collider.gameObject) body.gameObject.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>A 2D shape as a core (a point, a segment or a box's corners) rounded by a radius.</summary>
        static bool Core(Collider2D c, out Vector2[] core, out float radius)
        {
            switch (c)
            {
                case CircleCollider2D circle: core = new[] { circle.Center }; radius = circle.WorldRadius; return true;
                case CapsuleCollider2D capsule: var (a, b, r) = capsule.Shape; core = new[] { a, b }; radius = r; return true;
                case BoxCollider2D box:
                    Vector2 h = box.size / 2;
                    core = new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) }
                        .Select(p => (Vector2)c.transform.TransformPoint(p + box.offset)).ToArray();
                    radius = 0;
                    return true;
                // Polygon, edge and composite colliders have no core here, so they never touch
                // anything, while Unity collides them.
                default: core = null; radius = 0; return false;
            }
        }

        static bool Overlap2D(Collider2D ca, Collider2D cb, out Hit hit)
        {
            hit = default;
            if (!Core(ca, out Vector2[] a, out float ra) || !Core(cb, out Vector2[] b, out float rb)) return false;
            // The nearest points of the two cores: a corner of one against a side of the other.
            float best = float.PositiveInfinity;
            Vector2 pa = a[0], pb = b[0];
            foreach (Vector2 v in a) { Vector2 q = ClosestOnEdges(v, b); if ((q - v).magnitude < best) { best = (q - v).magnitude; pa = v; pb = q; } }
            foreach (Vector2 v in b) { Vector2 q = ClosestOnEdges(v, a); if ((q - v).magnitude < best) { best = (q - v).magnitude; pa = q; pb = v; } }
            // Cores that cross: the side normal along which the second is pushed out the least.
            Vector2 axis = Vector2.zero;
            float least = float.PositiveInfinity;
            bool crossing = a.Length > 2 || b.Length > 2 || best < 1e-6f;
            foreach (Vector2 n in Normals(a).Concat(Normals(b)))
            {
                float forward = a.Max(p => Vector2.Dot(p, n)) - b.Min(p => Vector2.Dot(p, n)), backward = b.Max(p => Vector2.Dot(p, n)) - a.Min(p => Vector2.Dot(p, n));
                if (forward < 0 || backward < 0) crossing = false;
                if (Math.Min(forward, backward) < least) { least = Math.Min(forward, backward); axis = forward < backward ? n : -n; }
            }
            if (!crossing || axis == Vector2.zero)
            {
                if (best >= ra + rb) return false;
                Vector2 normal = best > 1e-6f ? (pb - pa) / best : (Centre(b) - Centre(a)).normalized;
                hit = new Hit { normal = normal, depth = ra + rb - best, point = pa + normal * ra };
                return true;
            }
            // Crossing cores get a single contact point midway between their nearest points; Unity
            // reports points on the touching surfaces.
            hit = new Hit { normal = axis, depth = least + ra + rb, point = (pa + pb) / 2 };
            return true;
        }

        static Vector2 Centre(Vector2[] points) => points.Aggregate(Vector2.zero, (s, p) => s + p) / points.Length;

        static IEnumerable<Vector2> Normals(Vector2[] core)
        {
            if (core.Length < 2) yield break;
            for (int i = 0; i < core.Length; i++)
            {
                Vector2 side = core[(i + 1) % core.Length] - core[i];
                if (side.sqrMagnitude > 1e-12f) yield return new Vector2(-side.y, side.x).normalized;
            }
        }

        static Vector2 ClosestOnEdges(Vector2 point, Vector2[] core)
        {
            if (core.Length == 1) return core[0];
            Vector2 best = core[0];
            for (int i = 0; i < core.Length; i++)
            {
                Vector2 q = Physics2D.ClosestOnSegment(point, core[i], core[(i + 1) % core.Length]);
                if ((q - point).sqrMagnitude < (best - point).sqrMagnitude) best = q;
            }
            return best;
        }

        /// <summary>Spheres and oriented boxes.</summary>
        static bool Overlap3D(Collider a, Collider b, out Hit hit)
        {
            hit = default;
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                Vector3 ca = sa.transform.TransformPoint(sa.center), d = sb.transform.TransformPoint(sb.center) - ca;
                float distance = d.magnitude;
                if (distance >= sa.WorldRadius + sb.WorldRadius) return false;
                Vector3 normal = distance > 1e-6f ? d / distance : Vector3.up;
                hit = new Hit { normal = normal, depth = sa.WorldRadius + sb.WorldRadius - distance, point = ca + normal * sa.WorldRadius };
                return true;
            }
            if (a is SphereCollider sphere && b is BoxCollider box) return SphereBox(sphere, box, out hit);
            if (a is BoxCollider boxA && b is SphereCollider sphereB)
            {
                if (!SphereBox(sphereB, boxA, out hit)) return false;
                hit.normal = -hit.normal;
                return true;
            }
            // Any other pair, capsule and mesh colliders included, never overlaps here, while
            // Unity collides those shapes too.
            return a is BoxCollider ba && b is BoxCollider bb && BoxBox(ba, bb, out hit);
        }

        static (Vector3 centre, Vector3[] axes, Vector3 half) Frame(BoxCollider box)
        {
            Transform t = box.transform;
            Vector3 scale = t.lossyScale;
            return (t.TransformPoint(box.center), new[] { t.right, t.up, t.forward },
                new Vector3(Math.Abs(box.size.x * scale.x), Math.Abs(box.size.y * scale.y), Math.Abs(box.size.z * scale.z)) / 2);
        }

        static bool SphereBox(SphereCollider sphere, BoxCollider box, out Hit hit)
        {
            hit = default;
            var (centre, axes, half) = Frame(box);
            Vector3 s = sphere.transform.TransformPoint(sphere.center), closest = centre;
            bool inside = true;
            float shallowest = float.PositiveInfinity;
            Vector3 outward = Vector3.up;
            for (int i = 0; i < 3; i++)
            {
                float along = Vector3.Dot(s - centre, axes[i]), clamped = Mathf.Clamp(along, -half[i], half[i]);
                if (clamped != along) inside = false;
                closest += axes[i] * clamped;
                if (half[i] - Math.Abs(along) < shallowest) { shallowest = half[i] - Math.Abs(along); outward = axes[i] * (along < 0 ? -1 : 1); }
            }
            float r = sphere.WorldRadius;
            if (inside) { hit = new Hit { normal = -outward, depth = shallowest + r, point = s }; return true; }
            float distance = (closest - s).magnitude;
            if (distance >= r) return false;
            hit = new Hit { normal = (closest - s) / distance, depth = r - distance, point = closest };
            return true;
        }

        static bool BoxBox(BoxCollider a, BoxCollider b, out Hit hit)
        {
            hit = default;
            var (ca, xa, ha) = Frame(a);
            var (cb, xb, hb) = Frame(b);
            var axes = xa.Concat(xb).ToList();
            foreach (Vector3 u in xa) foreach (Vector3 v in xb) { Vector3 c = Vector3.Cross(u, v); if (c.sqrMagnitude > 1e-6f) axes.Add(c.normalized); }
            float least = float.PositiveInfinity;
            Vector3 normal = Vector3.up, d = cb - ca;
            foreach (Vector3 n in axes)
            {
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++) { ra += ha[i] * Math.Abs(Vector3.Dot(xa[i], n)); rb += hb[i] * Math.Abs(Vector3.Dot(xb[i], n)); }
                float overlap = ra + rb - Math.Abs(Vector3.Dot(d, n));
                if (overlap <= 0) return false;
                if (overlap < least) { least = overlap; normal = Vector3.Dot(d, n) < 0 ? -n : n; }
            }
            // One contact point, at the midpoint of the two centres, is given however the boxes
            // meet; Unity gives points where the faces touch.
            hit = new Hit { normal = normal, depth = least, point = (ca + cb) / 2 };
            return true;
        }
    }
}
