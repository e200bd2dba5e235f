// Stand-in for UnityEngine.GeometryUtility: the six planes that bound what a camera sees, their normals inward.
namespace UnityEngine
{
    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far, each through three corners of the view.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            float n = camera.nearClipPlane, f = camera.farClipPlane;
            Vector3 P(float x, float y, float z) => camera.ViewportToWorldPoint(new Vector3(x, y, z));
            Vector3 centre = (P(0.5f, 0.5f, n) + P(0.5f, 0.5f, f)) / 2;
            Plane Through(Vector3 a, Vector3 b, Vector3 c)
            {
                Vector3 normal = Vector3.Cross(b - a, c - a);
                return new Plane(Vector3.Dot(normal, centre - a) < 0 ? -normal : normal, a);
            }
            return new[]
            {
                Through(P(0, 0, n), P(0, 1, n), P(0, 0, f)),
                Through(P(1, 0, n), P(1, 1, n), P(1, 0, f)),
                Through(P(0, 0, n), P(1, 0, n), P(0, 0, f)),
                Through(P(0, 1, n), P(1, 1, n), P(0, 1, f)),
                Through(P(0, 0, n), P(1, 0, n), P(0, 1, n)),
                Through(P(0, 0, f), P(1, 0, f), P(0, 1, f)),
            };
        }
    }
}
