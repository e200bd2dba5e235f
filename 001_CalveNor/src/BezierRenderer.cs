using UnityEngine;

/// <summary>
/// ExecuteAlways lets LateUpdate redraw the curve in the editor when onUpdate is set.
/// </summary>
[ExecuteAlways]
public class BezierRenderer : MonoBehaviour
{
    [Tooltip("Lo script viene eseguito all'inizio, attivalto sempre!")]
    public bool onStart;
    [Tooltip("Ridisegna la curva ad ogni frame")]
    public bool onUpdate;
    [Tooltip("Rastrema la curva in N punti")]
    public int risoluzioneLinea;
    [Tooltip("LineRenderer su cui disegnare la curva")]
    public LineRenderer lineRenderer;
    public CurvaBezier curva;

    // Start is called before the first frame update
    void Start()
    {
        // Start draws only in play mode; in the editor, drawing relies on onUpdate.
        if (onStart == true && Application.isPlaying == true)
        {
            Disegna();
        }
    }

    private void LateUpdate()
    {
        if (onUpdate == true)
        {
            Disegna();
        }
    }

    public void Disegna()
    {
        // The vertex count is set first so SetPositions receives exactly risoluzioneLinea points
        // from the curve.
        lineRenderer.positionCount = risoluzioneLinea;
        lineRenderer.SetPositions(curva.TracciaCurvaBezier(risoluzioneLinea));
    }

    private void Reset()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }
}
