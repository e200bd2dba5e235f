// Stand-in for UnityEngine.LineRenderer: a line through a list of points; the points, widths and colours are kept, nothing is drawn.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];

        /// <summary>Setting it keeps the points already there and adds zeros or drops the last ones.</summary>
        public int positionCount
        {
            get => points.Length;
            set => System.Array.Resize(ref points, value);
        }

        public Vector3 GetPosition(int index) => points[index];
        public void SetPosition(int index, Vector3 position) => points[index] = position;

        /// <summary>Copies as many points as the line has.</summary>
        public void SetPositions(Vector3[] positions) => System.Array.Copy(positions, points, Mathf.Min(positions.Length, points.Length));

        public float widthMultiplier { get; set; } = 1;
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; } = new Gradient();
        public bool useWorldSpace { get; set; } = true;
    }
}
