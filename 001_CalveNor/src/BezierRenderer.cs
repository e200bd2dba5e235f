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

    /// <summary>
    /// The curve's length along its drawn points: in all, and the mean of its steps.
    /// </summary>
    public (float totale, float mean) Lunghezza
    {
        get
        {
            Vector3[] punti = curva.TracciaCurvaBezier(Mathf.Max(2, risoluzioneLinea));
            float totale = 0;
            for (int i = 1; i < punti.Length; i++)
            {
                totale += Vector3.Distance(punti[i - 1], punti[i]);
            }
            return (totale, totale / (punti.Length - 1));
        }
    }

    /// <summary>
    /// The point at percentuale of the curve with both handles moved by spostamentoManiglie, the
    /// curve refreshed from its transforms first when aggiorna is set; the curve itself stays.
    /// </summary>
    public Vector3 Evaluate(float percentuale, Vector2 spostamentoManiglie, bool aggiorna)
    {
        if (aggiorna == true)
        {
            curva.Aggiorna();
        }
        Vector3 spostamento = spostamentoManiglie;
        CurvaBezier curvaSpostata = new CurvaBezier { puntoIniziale = curva.puntoIniziale, manigliaIniziale = curva.manigliaIniziale + spostamento, manigliaFinale = curva.manigliaFinale + spostamento, puntoFinale = curva.puntoFinale };
        return curvaSpostata.GetPosizione(percentuale);
    }

    private void Reset()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }
}
