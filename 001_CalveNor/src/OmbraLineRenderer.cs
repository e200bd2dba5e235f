/*
 * Makes the LineRenderer on this object follow a target LineRenderer, in edit mode too. Each
 * LateUpdate copies the target's width and color gradient, moves this object to the target's
 * position by an offset or by per-axis overrides, and snaps the line's first and last points to
 * this object. The line is hidden while no target is set.
 */
using NaughtyAttributes;
using UnityEngine;

[ExecuteAlways]
public class OmbraLineRenderer : MonoBehaviour
{
    public LineRenderer target;

    [Header("Posizionamento")]
    public ModalitaOmbra modalita;

    [EnableIf("IsOffset")]
    public Vector3 offset = Vector3.zero;

    [EnableIf("IsOverride")]
    public ComponenteOverride overrideX;

    [EnableIf("IsOverride")]
    public ComponenteOverride overrideY;

    [EnableIf("IsOverride")]
    public ComponenteOverride overrideZ;

    [Header("Linea renderer")]
    [Space]
    public bool usaBordo;

    public float spessoreBordo;

    /// <summary>
    /// Linea renderer relativa
    /// </summary>
    private LineRenderer linea;

    /// <summary>
    /// Conditions read by the EnableIf attributes above, so only the fields of the chosen mode are
    /// editable.
    /// </summary>
    private bool IsOffset() => modalita == ModalitaOmbra.Offset;
    private bool IsOverride() => modalita == ModalitaOmbra.Override;

    void Start()
    {
        PrendiReference();

        RicalcolaPosizioni();

        Dilatazioni.AggiornaVisibilita();
    }

    /// <summary>
    /// Only the two ends move and inner points keep their positions; with a single point both calls
    /// write index 0.
    /// </summary>
    private void RicalcolaPosizioni()
    {
        int numeroPunti = linea.positionCount;
        linea.SetPosition(0, transform.position);
        linea.SetPosition(numeroPunti - 1, transform.position);
    }

    void LateUpdate()
    {
        if (target == null)
        {
            if (linea.enabled)
            {
                linea.enabled = false;
            }
            return;
        }
        else
        {
            if (!linea.enabled)
            {
                linea.enabled = true;
            }
        }

        // Fetched again each frame, so the reference always points at the LineRenderer on this
        // object.
        PrendiReference();

        switch (modalita)
        {
            case ModalitaOmbra.Offset:
                linea.widthMultiplier = target.widthMultiplier;
                linea.colorGradient = target.colorGradient;

                transform.position = target.transform.position + offset;
                break;
            case ModalitaOmbra.Override:
                linea.widthMultiplier = target.widthMultiplier;
                linea.colorGradient = target.colorGradient;

                // Each axis with attivo set uses its fixed valore and the rest follow the target;
                // for example, overrideY on with valore 0 keeps the line at y 0 under the target.
                transform.position = new Vector3(
                    overrideX.attivo ? overrideX.valore : target.transform.position.x,
                    overrideY.attivo ? overrideY.valore : target.transform.position.y,
                    overrideZ.attivo ? overrideZ.valore : target.transform.position.z);
                break;
            // No copy and no move here; only the endpoints are refreshed.
            default:
                break;
        }

        RicalcolaPosizioni();

        // Runs after the copy, so spessoreBordo replaces the target's width in both modes.
        if (usaBordo)
        {
            linea.widthMultiplier = spessoreBordo;
        }
    }

    [System.Serializable]
    public struct ComponenteOverride
    {
        public bool attivo;

        public float valore;
    }

    public enum ModalitaOmbra
    {
        Offset,
        Override
    }

    private void Reset()
    {
        PrendiReference();   
    }

    private void PrendiReference()
    {
        linea = GetComponent<LineRenderer>();
    }
}
