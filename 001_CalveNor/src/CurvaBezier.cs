/*
 * Holds a cubic curve in 3D as four control points, which are either typed into vectors or copied
 * from four Transforms. GetPosizione reads only the vectors, passing each axis with the parameter
 * to CalcolaBezier1D. When usaTransform is set, Aggiorna must therefore run before evaluating or
 * drawing, so that the vectors reflect the Transforms. The two Disegna overloads sample the curve
 * at evenly spaced parameters and feed the points to a LineRenderer.
 */
using UnityEngine;
using System;

[Serializable]
public partial class CurvaBezier
{
    #region Variabili
    #region Gestione
    /// <summary>
    /// The EnableIf attributes tie each field group to this flag: the vectors are editable when it
    /// is false, the Transforms when it is true.
    /// </summary>
    [Tooltip("Indica se per la definizione delle coordinate della curva utilizzare i transform oppure le variabili")]
    public bool usaTransform;
    #endregion Gestione

    #region Coordinate
    #region Variabili
    [Space, EnableIf(EnableIfAttribute.StatoCondizione.Falso, "usaTransform")]
    public Vector3 puntoIniziale;
    [EnableIf(EnableIfAttribute.StatoCondizione.Falso, "usaTransform")]
    public Vector3 manigliaIniziale;
    [EnableIf(EnableIfAttribute.StatoCondizione.Falso, "usaTransform")]
    public Vector3 manigliaFinale;
    [EnableIf(EnableIfAttribute.StatoCondizione.Falso, "usaTransform")]
    public Vector3 puntoFinale;
    [EnableIf(EnableIfAttribute.StatoCondizione.Vero, "usaTransform")]
    public Transform puntoInizialeTransform;
    [EnableIf(EnableIfAttribute.StatoCondizione.Vero, "usaTransform")]
    public Transform manigliaInizialeTransform;
    [EnableIf(EnableIfAttribute.StatoCondizione.Vero, "usaTransform")]
    public Transform manigliaFinaleTransform;
    [EnableIf(EnableIfAttribute.StatoCondizione.Vero, "usaTransform")]
    public Transform puntoFinaleTransform;
    #endregion Variabili
    #endregion Coordinate
    #endregion Variabili

    #region Funzionalità
    public Vector3 GetPosizione(float percentuale)
    {
        // The parameter is clamped to the range 0 to 1, so 1.3 returns the same point as 1, and
        // -0.2 the same point as 0.
        if(percentuale < 0)
        {
            percentuale = 0;
        }
        else if(percentuale > 1)
        {
            percentuale = 1;
        }
        return new Vector3(CalcolaBezier1D(percentuale, puntoIniziale.x, manigliaIniziale.x, manigliaFinale.x, puntoFinale.x), 
                           CalcolaBezier1D(percentuale, puntoIniziale.y, manigliaIniziale.y, manigliaFinale.y, puntoFinale.y), 
                           CalcolaBezier1D(percentuale, puntoIniziale.z, manigliaIniziale.z, manigliaFinale.z, puntoFinale.z));
    }

    public void AssegnaTransform(Transform puntoIniziale, Transform manigliaIniziale, Transform manigliaFinale, Transform puntoFinale)
    {
        // This only stores the references. The vectors keep their old values until Aggiorna runs
        // with usaTransform set.
        puntoInizialeTransform = puntoIniziale;
        manigliaInizialeTransform = manigliaIniziale;
        manigliaFinaleTransform = manigliaFinale;
        puntoFinaleTransform = puntoFinale;
    }

    public void Aggiorna()
    {
        if(usaTransform)
        {
            // The copy uses localPosition, so the points are relative to each Transform's parent.
            // When the flag is false, the vectors are left untouched.
            puntoIniziale = puntoInizialeTransform.localPosition;
            manigliaIniziale = manigliaInizialeTransform.localPosition;
            manigliaFinale = manigliaFinaleTransform.localPosition;
            puntoFinale = puntoFinaleTransform.localPosition;
        }
    }

    public void Disegna(LineRenderer lineRenderer, int risoluzione = 30)
    {
        Vector3[] posizioni = new Vector3[risoluzione];
        for(int i = 0; i < risoluzione; i++)
        {
            // Dividing by risoluzione - 1 makes the first sample 0 and the last sample 1. For
            // example, 30 samples step by 1/29.
            posizioni[i] = GetPosizione(Convert.ToSingle(i) / Convert.ToSingle(risoluzione - 1));
        }
        lineRenderer.positionCount = risoluzione;
        lineRenderer.SetPositions(posizioni);
    }

    public void Disegna(int risoluzione = 30, Color? colore = null)
    {
        // The clone is shallow, and Vector3 is a struct, so changing z below leaves this curve's
        // own points unchanged.
        CurvaBezier curva = (CurvaBezier)MemberwiseClone();
        // Passing a colour also flattens every control point to z = -10. Without a colour the line
        // is white and z stays as set.
        if(colore != null)
        {
            curva.puntoIniziale.z = -10;
            curva.manigliaIniziale.z = -10;
            curva.manigliaFinale.z = -10;
            curva.puntoFinale.z = -10;
        }
        else
        {
            colore = Color.white;
        }
        Vector3[] posizioni = new Vector3[risoluzione];
        for(int i = 0; i < risoluzione; i++)
        {
            posizioni[i] = curva.GetPosizione(Convert.ToSingle(i) / Convert.ToSingle(risoluzione - 1));
        }
        // Each call creates a new GameObject at z = -10. With useWorldSpace off, the points are
        // offset by that position, so a coloured line ends up at world z = -20 when the object has
        // no parent.
        GameObject linea = new GameObject();
        linea.transform.position = new Vector3(0, 0, -10);
        LineRenderer lineRenderer = linea.AddComponent<LineRenderer>();
        lineRenderer.positionCount = risoluzione;
        lineRenderer.SetPositions(posizioni);
        lineRenderer.material = Resources.Load<Material>("Materiali/Line");
        lineRenderer.startWidth = 0.1f;
        lineRenderer.endWidth = 0.1f;
        lineRenderer.startColor = colore.Value;
        lineRenderer.endColor = colore.Value;
        lineRenderer.useWorldSpace = false;
    }
    #endregion Funzionalità
}
