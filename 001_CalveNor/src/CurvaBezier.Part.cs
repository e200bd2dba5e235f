using UnityEngine;

public partial class CurvaBezier
{
    /// <summary>
    /// The cubic Bezier of one coordinate at fraction t, from inizio through its two handles to fine.
    /// </summary>
    public static float CalcolaBezier1D(float t, float inizio, float manigliaInizio, float manigliaFine, float fine)
    {
        float u = 1 - t;
        return u * u * u * inizio + 3 * u * u * t * manigliaInizio + 3 * u * t * t * manigliaFine + t * t * t * fine;
    }

    /// <summary>
    /// Refreshes the points from the transforms, then samples risoluzione points evenly in fraction
    /// from the start to the end of the curve.
    /// </summary>
    public Vector3[] TracciaCurvaBezier(int risoluzione)
    {
        Aggiorna();
        Vector3[] punti = new Vector3[risoluzione];
        for (int i = 0; i < risoluzione; i++)
        {
            punti[i] = GetPosizione((float)i / (risoluzione - 1));
        }
        return punti;
    }

    /// <summary>
    /// The point halfway along the curve; setting it moves both handles together so that the curve
    /// passes through the new point.
    /// </summary>
    public Vector3 puntoCentrale
    {
        get { return GetPosizione(0.5f); }
        set
        {
            Vector3 spostamento = (value - GetPosizione(0.5f)) * 4f / 3f;
            manigliaIniziale += spostamento;
            manigliaFinale += spostamento;
        }
    }
}
