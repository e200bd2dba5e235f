using UnityEngine;

public class PallinaLetame : MonoBehaviour
{
    [Header("IMPOSTAZIONI")]
    public Vector2 intervalloInner;
    public Vector2 intervalloOutline;
    public Vector2 intervalloCollider;
    public Vector2 intervalloMassa;
    public float distanzaMassimaIngrandimento;
    [Header("DEBUG, DA NON TOCCARE")]
    [ReadOnly] public float distanzaPercorsa;
    [Header("RIFERIMENTI")]
    public Transform bordo;
    public Transform inner;
    public Transform ombra;
    public Transform texture;
    public CircleCollider2D colliderCerchio;
    public ControllerStercorari controller;
    public Rigidbody2D myRigidbody;
    /// <summary>
    /// The 0 to 1 range is enforced only by the Inspector slider; values assigned from code are not
    /// clamped.
    /// </summary>
    [Range(0f, 1f)]
    public float percentualeIngrandimento;
    private Vector3 posizioneOld;

    public void Resetta()
    {

    }

    public void Blocca()
    {

    }

    /// <summary>
    /// Unity calls Update every frame while the component is enabled, even with an empty body.
    /// </summary>
    private void Update()
    {

    }
    
    private void Aggiorna()
    {

    }
}
