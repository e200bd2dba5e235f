// Stand-in for UnityEngine.Camera: where the screen is in the world, for an orthographic or a perspective camera
// looking along its forward axis; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefaultTagged();

        /// <summary>
        /// A new camera here is orthographic by default; Unity's Camera starts in perspective.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5;
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public RenderTexture targetTexture { get; set; }
        public Color backgroundColor { get; set; }
        /// <summary>
        /// aspect, pixelWidth and pixelHeight here always follow the whole screen and ignore
        /// targetTexture and the viewport rect, and aspect cannot be set as it can in Unity.
        /// </summary>
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>Half the view's height at distance z along the forward axis.</summary>
        float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            float x = (position.x / Screen.width * 2 - 1) * h * aspect, y = (position.y / Screen.height * 2 - 1) * h;
            return transform.position + transform.right * x + transform.up * y + transform.forward * position.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            return new Vector3((local.x / (h * aspect) + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return orthographic ? new Ray(near, transform.forward) : new Ray(transform.position, near - transform.position);
        }
    }

    static class CameraExtension
    {
        /// <summary>The one tagged MainCamera, as Camera.main finds it.</summary>
        internal static Camera FirstOrDefaultTagged(this Camera[] cameras) => System.Array.Find(cameras, c => c.CompareTag("MainCamera"));
    }
}
