/*
 * Keeps a shadow under a target every frame, in edit mode too: this object follows the target plus
 * offset, and the ombra transform is pinned at height coordinataY under the target's x and z.
 * Optionally the shadow's scale follows the target's height, and this object is lifted by an
 * amount that grows as the target drops.
 */
using UnityEngine;
using NaughtyAttributes;

/// <summary>
/// Gestore delle ombre deformabili
/// </summary>
[ExecuteAlways]
public class OmbraDeformabile : MonoBehaviour
{
    [Header("Posizionamento")]
    public float coordinataY;

    public Vector3 offset;

    [Space]
    public bool scalaInBaseAdAltezza;

    [EnableIf("scalaInBaseAdAltezza")]
    public ImpostazioniScala impostazioniScala;

    [Space]
    public bool allontanaInBaseAdAltezza;

    [EnableIf("allontanaInBaseAdAltezza")]
    public ImpostazioniAllontanamento impostazioniAllontanamento;

    [Header("References")]
    [OnValueChanged("ImpostaTarget")]
    public Transform target;

    public Transform ombra;

    public MeshRenderer ombraMesh;

    private void LateUpdate()
    {
        // With no target the mesh is hidden and nothing moves.
        if (target == null)
        {
            ombraMesh.enabled = false;
            return;
        }
        else
        {
            gameObject.SetActive(true);
            if (!ombraMesh.enabled) { ombraMesh.enabled = true; }
        }

        transform.position = target.position + offset;
        // Forces this object's scale back to one every frame.
        transform.localScale = Vector3.one;
        
        // Linear and unclamped: with basso at 0 giving scale 1 and alto at 10 giving 0.5, y=5
        // gives 0.5*(0.5-1)+1 = 0.75 on each axis, and y=20 gives 0.
        if(scalaInBaseAdAltezza)
            ombra.localScale = Vector3.one * ( (target.position.y-impostazioniScala.coordinataInBasso) / (impostazioniScala.coordinataInAlto- impostazioniScala.coordinataInBasso) ) * (impostazioniScala.scalaInAlto-impostazioniScala.scalaInBasso) + Vector3.one * impostazioniScala.scalaInBasso;

        // Replaces the position set above; with alto 2, basso 0 and y 1.5 the lift is 0.5 *
        // fattore, and none at y 2 or more.
        if (allontanaInBaseAdAltezza)
            transform.position = target.position + offset + Vector3.up * Mathf.Clamp01(impostazioniAllontanamento.coordinataInAlto - target.position.y + impostazioniAllontanamento.coordinataInBasso) * impostazioniAllontanamento.fattoreAllontamento;
        
        // Set last, so the shadow stays at coordinataY whatever this object's position is.
        ombra.position = new Vector3(target.position.x, coordinataY, target.position.z);
    }

    [System.Serializable]
    public class ImpostazioniScala
    {
        public float coordinataInBasso;

        public float scalaInBasso;

        public float coordinataInAlto;

        public float scalaInAlto;
    }

    [System.Serializable]
    public class ImpostazioniAllontanamento
    {
        public float coordinataInBasso;

        public float coordinataInAlto;

        public float fattoreAllontamento;
    }

    private void Reset()
    {
        ImpostaTarget();
    }

    /// <summary>
    /// The mesh flag is read before the fallback to the parent, so it stays off until the next
    /// LateUpdate turns it on.
    /// </summary>
    private void ImpostaTarget()
    {
        ombraMesh.enabled = target != null;
        if (target == null)
            target = transform.parent;
    }
}
