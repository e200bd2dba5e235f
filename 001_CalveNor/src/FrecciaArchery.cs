using SKUnityToolkit;
using UnityEngine;

/// <summary>
/// A fired arrow: tweens forward along local X, uses one arrow from the active pattern and destroys
/// targets it touches.
/// </summary>
public class FrecciaArchery : MonoBehaviour
{
    [Header("Raggio del raycast di impatto")]
    public float distanza = 0.75f;

    public AnimationCurve curvaSparo;

    public ArcoArchery owner;

    [ReadOnly] public Giocatore giocatore;

    /// <summary>
    /// The arrow's tip.
    /// </summary>
    public Transform punta;

    public FrecciaSpecialeArchery frecciaSpecialeArchery;

    /// <summary>
    /// Whether the arrow sits on its bow's string, and whether it leaves along its bow's aim.
    /// </summary>
    [ReadOnly] public bool inPosizione;
    [ReadOnly] public bool isAllineata;

    public void SetGiocatore(GiocatoreArchery giocatore)
    {
        this.giocatore = giocatore.giocatore;
    }

    public void setInPosition(bool inPosizione)
    {
        this.inPosizione = inPosizione;
    }

    public void setIsAllineata(bool isAllineata)
    {
        this.isAllineata = isAllineata;
    }

    /// <summary>
    /// The arrow is let loose: from now on it strikes what it meets (its collider on).
    /// </summary>
    public void Attivata()
    {
        GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// The arrow leaves the bow and flies: the container of its pool, in which it moves, is set at
    /// the arrow's place and turned to its heading (its bow's aim turned by the bow's tilt, when it
    /// is aligned), and the arrow flies along it (Lancia).
    /// </summary>
    public void Deattivata()
    {
        Quaternion direzione = isAllineata ? owner.transform.rotation * Quaternion.Euler(0, 0, owner.inclinazione) : transform.rotation;
        transform.parent.position = transform.position;
        transform.parent.rotation = direzione;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        Lancia(owner.velocitaThrow);
    }

    /// <summary>
    /// The arrow is put away: stopped, and striking nothing.
    /// </summary>
    public void OnDeactivate()
    {
        LeanTween.cancel(gameObject);
        GetComponent<Collider2D>().enabled = false;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawRay(transform.position + transform.right.normalized * (GetComponent<SpriteRenderer>().bounds.size.x * 0.5f), transform.right);
    }

    public void Lancia(float velocita)
    {
        if (curvaSparo == null)
        {
            // Falls back to a shared curve when none is assigned in the inspector.
            curvaSparo = AnimationCurveManager.curveOneHalfEaseInOutInstance;
        }

        // Cancels any running tween on this arrow so a refire does not stack two movements.
        LeanTween.cancel(gameObject);

        LeanTween.moveLocalX(gameObject, distanza, 0.3f).setEase(curvaSparo).setOnComplete(Disattiva);

        owner.Pop();

        SchemaArchery schemaAttivo = owner.controller.schemaAttivo;

        // Clamped so the arrow count never goes below zero.
        schemaAttivo.munizioni = Mathf.Clamp(schemaAttivo.munizioni - 1, 0, 1000);
    }



    void Disattiva()
    {
        gameObject.SetActive(false);
    }

    public void ImpostaDirezione(Vector3 direzione)
    {
        transform.eulerAngles = direzione;
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // The Unity null check also catches an object already destroyed while the physics event is
        // delivered.
        if(this == null || collider == null)
        {
            return;
        }

        if (collider.gameObject.CompareTag(Etichette.BERSAGLIO_ARCHERY))
        {
            BersaglioArchery bersaglio = collider.gameObject.GetComponentInParent<BersaglioArchery>();

            bersaglio.Distruggi();
        }
    }

}
