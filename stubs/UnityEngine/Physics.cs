// Stand-in for UnityEngine's physics: colliders, rigid bodies and their collisions. There is no contact engine:
// bodies keep their velocity, and the start or a test sends the collision messages itself, as the engine would.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public bool Contains(int layer) => (value & (1 << layer)) != 0;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    /// <summary>What OnCollisionEnter receives: the other object and how fast the two met.</summary>
    public class Collision
    {
        public Collision(Collider collider, Vector3 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 relativeVelocity { get; }
    }

    /// <summary>What OnCollisionEnter2D receives: the other object and how fast the two met.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Vector2 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
        public Vector2 relativeVelocity { get; }
    }
}
