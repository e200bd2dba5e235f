// Stand-in for UnityEngine.RectTransform: the transform of a UI element, with its anchored position and its rectangle.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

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
}
