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

    /// <summary>
    /// Back to the middle of the field, halfway between the two finish lines, still and small
    /// again, free to be pushed.
    /// </summary>
    public void Resetta()
    {
        Vector3 centro = (controller.lineaTraguardoRossa.position + controller.lineaTraguardoBlu.position) / 2f;
        transform.position = new Vector3(centro.x, centro.y, transform.position.z);
        posizioneOld = transform.position;
        myRigidbody.isKinematic = false;
        myRigidbody.velocity = Vector2.zero;
        myRigidbody.angularVelocity = 0f;
        distanzaPercorsa = 0f;
        Aggiorna();
    }

    /// <summary>
    /// The ball stops where it is and no beetle can move it until Resetta.
    /// </summary>
    public void Blocca()
    {
        myRigidbody.velocity = Vector2.zero;
        myRigidbody.angularVelocity = 0f;
        myRigidbody.isKinematic = true;
    }

    /// <summary>
    /// Unity calls Update every frame while the component is enabled, even with an empty body.
    /// The ball grows with the way it has rolled; over blue's finish line (on the far side of it
    /// from red's) it is red's point, over red's it is blue's.
    /// </summary>
    private void Update()
    {
        distanzaPercorsa += Vector3.Distance(transform.position, posizioneOld);
        posizioneOld = transform.position;
        Aggiorna();

        float y = transform.position.y;
        float lineaRossa = controller.lineaTraguardoRossa.position.y;
        float lineaBlu = controller.lineaTraguardoBlu.position.y;
        if ((y - lineaBlu) * (lineaBlu - lineaRossa) > 0f)
            controller.Punto(Giocatore.ROSSO);
        else if ((y - lineaRossa) * (lineaRossa - lineaBlu) > 0f)
            controller.Punto(Giocatore.BLU);
    }
    
    /// <summary>
    /// Size and weight follow the share of distanzaMassimaIngrandimento rolled: the inner part,
    /// the outline and its shadow, the collider's radius and the body's mass each go from the
    /// first to the second value of their interval.
    /// </summary>
    private void Aggiorna()
    {
        percentualeIngrandimento = distanzaMassimaIngrandimento > 0f ? Mathf.Clamp01(distanzaPercorsa / distanzaMassimaIngrandimento) : 1f;
        inner.localScale = Vector3.one * Mathf.Lerp(intervalloInner.x, intervalloInner.y, percentualeIngrandimento);
        bordo.localScale = Vector3.one * Mathf.Lerp(intervalloOutline.x, intervalloOutline.y, percentualeIngrandimento);
        ombra.localScale = bordo.localScale;
        colliderCerchio.radius = Mathf.Lerp(intervalloCollider.x, intervalloCollider.y, percentualeIngrandimento);
        myRigidbody.mass = Mathf.Lerp(intervalloMassa.x, intervalloMassa.y, percentualeIngrandimento);
    }
}
