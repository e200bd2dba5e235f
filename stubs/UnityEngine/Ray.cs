// Stand-in for UnityEngine.Ray and Plane: a half-line in space, and a plane it can meet.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

        public Vector3 origin { get; set; }
        public Vector3 direction { get => dir; set => dir = value.normalized; }
        public Vector3 GetPoint(float distance) => origin + dir * distance;
    }

    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; set; }
        public float distance { get; set; }

        /// <summary>Where the ray meets the plane, as a distance along it; false when it never does ahead.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float d = Vector3.Dot(ray.direction, normal), n = -Vector3.Dot(ray.origin, normal) - distance;
            enter = 0;
            if (Mathf.Abs(d) < 1e-6f) return false;
            enter = n / d;
            return enter > 0;
        }
    }
}
