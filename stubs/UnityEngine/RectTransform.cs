// Stand-in for UnityEngine.RectTransform and RectTransformUtility: the transform of a UI element, with its anchored position and its rectangle.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>The rectangle around the pivot, at the centre.</summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

        /// <summary>The four corners of the rectangle in the world, clockwise from the bottom left.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Vector2 half = sizeDelta / 2;
            fourCornersArray[0] = TransformPoint(new Vector3(-half.x, -half.y));
            fourCornersArray[1] = TransformPoint(new Vector3(-half.x, half.y));
            fourCornersArray[2] = TransformPoint(new Vector3(half.x, half.y));
            fourCornersArray[3] = TransformPoint(new Vector3(half.x, -half.y));
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point in the rectangle's own space: as it is for an overlay canvas (no camera),
        /// else where the camera's ray through it meets the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world = screenPoint;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                if (!new Plane(rect.rotation * Vector3.back, rect.position).Raycast(ray, out float distance)) return false;
                world = ray.GetPoint(distance);
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
