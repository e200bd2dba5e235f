// Stand-in for UnityEngine's physics: colliders, rigid bodies, their collisions and the queries. Bodies move by their
// velocity at each fixed step (with gravity when they use it), then the overlapping colliders get their contact
// messages and solid ones push each other out (Contacts.cs). Queries answer from the colliders' plain shapes at their
// transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        internal static bool Includes(int mask, GameObject go) => (mask & (1 << go.layer)) != 0;

        // Unity's own layers; any other name takes the next user layer (from 8) the first time it is named, as the
        // project's settings would list it.
        static readonly List<string> layerNames = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            // In this stub, a name not yet listed takes the next free layer from 8 upward, and
            // GetMask sets a bit for it. Unity's NameToLayer gives -1 for a name the project's
            // settings do not define, and GetMask leaves it out.
            if (!layerNames.Contains(layerName) && layerNames.Count < 32) layerNames.Add(layerName);
            return layerNames.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }

    /// <summary>Static and Kinematic bodies do not move by themselves here.</summary>
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>How far along the ray the shape is met, if it is.</summary>
        internal virtual bool Hit(Ray ray, out float distance, float inflate = 0) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Hit(Ray ray, out float distance, float inflate = 0)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center, d = transform.InverseTransformDirection(ray.direction);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                // In this stub, a sphere cast grows each half-extent of the box by the radius,
                // turned into the box's own scale. The swept shape therefore has square edges and
                // corners, unlike Unity, which rounds them by the sphere. Example: a unit box at
                // scale 2 with radius 1 gets half-extents of 0.5 + 1 / 2 = 1 locally, which is 2
                // in the world.
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, h = (i == 0 ? size.x : i == 1 ? size.y : size.z) / 2 + inflate / Math.Abs(i == 0 ? scale.x : i == 1 ? scale.y : scale.z);
                if (Math.Abs(di) < 1e-8f) { if (oi < -h || oi > h) return false; continue; }
                float a = (-h - oi) / di, b = (h - oi) / di;
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            // A ray that starts inside the box has near below 0 and far above it. In this stub it
            // hits at distance 0, at the origin, unlike Unity, whose raycasts do not detect a
            // collider they start inside.
            if (near > far || far < 0) return false;
            distance = Vector3.Distance(ray.origin, transform.TransformPoint(o + center + d * Math.Max(near, 0)));
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Max(Math.Abs(transform.lossyScale.y), Math.Abs(transform.lossyScale.z)));

        internal override bool Hit(Ray ray, out float distance, float inflate = 0)
        {
            Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
            float r = WorldRadius + inflate, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
            distance = 0;
            if (disc < 0) return false;
            float t = -b - (float)Math.Sqrt(disc);
            // A ray that starts inside the sphere has its first root below 0. In this stub it then
            // hits at the sphere's far side, unlike Unity, which gives no hit for a collider the
            // ray starts inside.
            if (t < 0) t = -b + (float)Math.Sqrt(disc);
            if (t < 0) return false;
            distance = t;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        /// <summary>Whether a world point lies in the shape.</summary>
        public virtual bool OverlapPoint(Vector2 point) => false;

        /// <summary>The point of the shape nearest to the one given.</summary>
        internal virtual Vector2 Closest(Vector2 point) => transform.position;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 local = (Vector2)transform.InverseTransformPoint(point) - offset;
            return Math.Abs(local.x) <= size.x / 2 && Math.Abs(local.y) <= size.y / 2;
        }

        internal override Vector2 Closest(Vector2 point)
        {
            Vector2 local = (Vector2)transform.InverseTransformPoint(point) - offset;
            return transform.TransformPoint(new Vector2(Mathf.Clamp(local.x, -size.x / 2, size.x / 2), Mathf.Clamp(local.y, -size.y / 2, size.y / 2)) + offset);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal Vector2 Center => transform.TransformPoint(offset);

        public override bool OverlapPoint(Vector2 point) => (point - Center).sqrMagnitude <= WorldRadius * WorldRadius;

        internal override Vector2 Closest(Vector2 point)
        {
            Vector2 d = point - Center;
            return d.magnitude <= WorldRadius ? point : Center + d.normalized * WorldRadius;
        }
    }

    public enum CapsuleDirection2D { Vertical, Horizontal }

    /// <summary>A capsule: a segment along its direction, rounded by half of its width.</summary>
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public CapsuleDirection2D direction { get; set; }

        /// <summary>The ends of the segment and the radius, in the world.</summary>
        internal (Vector2 a, Vector2 b, float radius) Shape
        {
            get
            {
                bool vertical = direction == CapsuleDirection2D.Vertical;
                float radius = (vertical ? size.x : size.y) / 2, half = Math.Max(0, (vertical ? size.y : size.x) / 2 - radius);
                Vector2 axis = vertical ? new Vector2(0, half) : new Vector2(half, 0);
                Vector3 scale = transform.lossyScale;
                return (transform.TransformPoint(offset + axis), transform.TransformPoint(offset - axis), radius * Math.Abs(vertical ? scale.x : scale.y));
            }
        }

        public override bool OverlapPoint(Vector2 point) => (Closest(point) - point).sqrMagnitude < 1e-10f;

        internal override Vector2 Closest(Vector2 point)
        {
            var (a, b, radius) = Shape;
            Vector2 onSegment = Physics2D.ClosestOnSegment(point, a, b), d = point - onSegment;
            return d.magnitude <= radius ? point : onSegment + d.normalized * radius;
        }
    }

    /// <summary>How much a 2D collider gives back of the speed it is hit with (0 to 1).</summary>
    public class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
    }

    /// <summary>How much a 3D collider gives back of the speed it is hit with (0 to 1).</summary>
    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool detectCollisions { get; set; } = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
            => velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1) : force * Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1);

        /// <summary>A push away from a point lowered by the upwards modifier, fading to nothing at the radius (a radius of 0 does not fade).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 away = position - (explosionPosition - Vector3.up * upwardsModifier);
            float fade = explosionRadius > 0 ? Mathf.Clamp01(1 - Vector3.Distance(position, explosionPosition) / explosionRadius) : 1;
            AddForce(away.normalized * explosionForce * fade, mode);
        }

        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            position += velocity * dt;
        }
    }


    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public Vector2 centerOfMass { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        /// <summary>Drag's newer name.</summary>
        public float linearDamping { get => drag; set => drag = value; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1;
        /// <summary>
        /// In this stub, isKinematic also carries bodyType, so setting Static reads back as
        /// Kinematic, unlike Unity, which keeps Static.
        /// </summary>
        public bool isKinematic { get; set; }
        /// <summary>Dynamic is the body that velocity and gravity move; Kinematic and Static are kinematic.</summary>
        public RigidbodyType2D bodyType { get => isKinematic ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; set => isKinematic = value != RigidbodyType2D.Dynamic; }
        /// <summary>Off, the body neither moves nor touches anything.</summary>
        public bool simulated { get; set; } = true;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        /// <summary>The body's turn in degrees about the screen's axis, as its transform has it.</summary>
        public float rotation { get => transform.eulerAngles.z; set => transform.eulerAngles = new Vector3(0, 0, value); }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
            => velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;

        Vector2? moveTo;

        /// <summary>Moves the body there at the next fixed step, as fast as that takes.</summary>
        public void MovePosition(Vector2 position) => moveTo = position;

        float? turnTo;

        /// <summary>Turns the body to that angle about z (in degrees) at the next fixed step.</summary>
        public void MoveRotation(float angle) => turnTo = angle;

        /// <summary>How fast the body moves: by MovePosition in the last step where it was moved so, else its velocity.</summary>
        internal Vector2 Motion { get; private set; }

        /// <summary>How fast the body's point there moves: its Motion and its turning about its position.</summary>
        internal Vector2 MotionAt(Vector2 point) => Motion + new Vector2(position.y - point.y, point.x - position.x) * angularVelocity * Mathf.Deg2Rad;

        internal void Step(float dt)
        {
            if (!simulated) return;
            Motion = velocity;
            if (turnTo.HasValue)
            {
                transform.rotation = Quaternion.Euler(0, 0, turnTo.Value);
                turnTo = null;
            }
            if (moveTo.HasValue)
            {
                Motion = (moveTo.Value - position) / dt;
                position = moveTo.Value;
                moveTo = null;
                return;
            }
            if (isKinematic) return;
            velocity += Physics2D.gravity * gravityScale * dt;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            position += velocity * dt;
        }
    }

    /// <summary>What OnCollisionEnter receives: the other object, how fast the two met, where they touched and how hard.</summary>
    public class Collision
    {
        public Collision(Collider collider, Vector3 relativeVelocity, ContactPoint[] contacts = null, Vector3 impulse = default)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts ?? new ContactPoint[0];
            this.impulse = impulse;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 relativeVelocity { get; }
        readonly ContactPoint[] contacts;
        public int contactCount => contacts.Length;
        public Vector3 impulse { get; }
        public ContactPoint GetContact(int index) => contacts[index];
    }

    /// <summary>Where two colliders touch.</summary>
    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal = default) { this.point = point; this.normal = normal; }

        public Vector3 point { get; }
        /// <summary>Out of the other collider, towards the one that receives the contact.</summary>
        public Vector3 normal { get; }
    }

    public struct ContactPoint2D
    {
        public ContactPoint2D(Vector2 point, Vector2 normal) { this.point = point; this.normal = normal; }

        public Vector2 point { get; }
        /// <summary>Out of the other collider, towards the one that receives the contact.</summary>
        public Vector2 normal { get; }
    }

    /// <summary>What OnCollisionEnter2D receives: the other object, how fast the two met and where they touched.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Vector2 relativeVelocity, params ContactPoint2D[] contacts)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts;
        }

        public ContactPoint2D[] contacts { get; }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
        public Vector2 relativeVelocity { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        static Physics()
        {
            Engine.FixedStep += dt => { foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Step(dt); Contacts.Step3D(); };
            Engine.Resetting += () => gravity = new Vector3(0, -9.81f, 0);
        }

        internal static void Start() { }

        static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction triggers)
            => Object.FindObjectsOfType<Collider>().Where(c => c.enabled && LayerMask.Includes(layerMask, c.gameObject) && !(c.isTrigger && triggers == QueryTriggerInteraction.Ignore));

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction, 0);

        static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction, float inflate)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask, queryTriggerInteraction))
                if (c.Hit(ray, out float d, inflate) && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
            // In this stub, the hits are sorted nearest first, unlike Unity's Physics.RaycastAll,
            // whose order is undefined.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        /// <summary>A sphere swept along the ray: the colliders it touches, as the ray against them grown by the radius.</summary>
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastAll(new Ray(origin, direction), maxDistance, layerMask, queryTriggerInteraction, radius);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        /// <summary>
        /// No query in this stub reads this setting. In Unity, setting it to false makes raycasts
        /// skip colliders that contain their start. Here such a collider is still hit, at distance
        /// 0.
        /// </summary>
        public static bool queriesStartInColliders { get; set; } = true;

        static Physics2D()
        {
            Engine.FixedStep += dt => { foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step(dt); Contacts.Step2D(); };
            Engine.Resetting += () => gravity = new Vector2(0, -9.81f);
        }

        internal static void Start() { }

        internal static Vector2 ClosestOnSegment(Vector2 point, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a;
            float t = ab.sqrMagnitude < 1e-12f ? 0 : Mathf.Clamp01(Vector2.Dot(point - a, ab) / ab.sqrMagnitude);
            return a + ab * t;
        }

        static IEnumerable<Collider2D> Colliders(int layerMask)
            => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && LayerMask.Includes(layerMask, c.gameObject));

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) => Colliders(layerMask).FirstOrDefault(c => c.OverlapPoint(point));

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1) => Colliders(layerMask).Where(c => c.OverlapPoint(point)).ToArray();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
            => Colliders(layerMask).Where(c => (c.Closest(point) - point).sqrMagnitude <= radius * radius).ToArray();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        /// <summary>The colliders met along the segment, nearest first, sampling it finely; with no direction, the colliders at the origin.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            Vector2 dir = direction.normalized;
            // In this stub, an unbounded ray stops at 1000, unlike Unity, which has no such limit.
            // Each collider is also tested only at sample points every 0.01 along the segment, up
            // to 20000 samples. A shape thinner than the spacing can be missed. Point and distance
            // are those of the first sample inside the shape, not of its edge. Example: with a
            // distance of 5 there are 500 steps of 0.01.
            float length = float.IsInfinity(distance) ? 1000 : distance;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                int steps = dir == Vector2.zero ? 1 : (int)Math.Min(20000, Math.Max(1, length / 0.01f));
                for (int i = 0; i <= steps; i++)
                {
                    Vector2 p = origin + dir * (length * i / steps);
                    if (!c.OverlapPoint(p)) continue;
                    hits.Add(new RaycastHit2D { collider = c, point = p, distance = length * i / steps });
                    break;
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
            => RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = -1)
            => Raycast(start, end - start, (end - start).magnitude, layerMask);

        /// <summary>A circle swept along the segment: the colliders it touches, nearest first, each where the circle's centre first reaches it; with no direction or distance, those it overlaps at the origin.</summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            Vector2 dir = direction.normalized;
            float length = float.IsInfinity(distance) ? 1000 : distance;
            // In this stub, the circle cast uses the same sampling as the ray: at most 20000 steps
            // of about 0.01 along at most 1000. The hit's distance is the first sampled centre
            // that touches the shape, not the exact point of contact.
            int steps = dir == Vector2.zero || length <= 0 ? 0 : (int)Math.Min(20000, Math.Max(1, length / 0.01f));
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders(layerMask))
                for (int i = 0; i <= steps; i++)
                {
                    float along = steps == 0 ? 0 : length * i / steps;
                    Vector2 centre = origin + dir * along, closest = c.Closest(centre);
                    if ((closest - centre).sqrMagnitude > radius * radius) continue;
                    hits.Add(new RaycastHit2D { collider = c, point = closest, distance = along });
                    break;
                }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
            => CircleCastAll(origin, radius, direction, distance, layerMask).FirstOrDefault();
    }
}
