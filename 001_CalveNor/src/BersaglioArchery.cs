using UnityEngine;
using UnityEngine.SceneManagement;

public class BersaglioArchery : MonoBehaviour
{
    public SchemaArchery schema;

    public CircleCollider2D myCollider;
    public Transizione transizione;

    /// <summary>
    /// The points of the last hit, which Distruggi(Giocatore) gives.
    /// </summary>
    int puntiColpo = 1;
    Vector3 scalaIniziale;
    Vector3 scalaFacciaIniziale;
    bool scaleLette;

    void Awake()
    {
        scalaIniziale = transform.localScale;
        scalaFacciaIniziale = transform.GetChild(0).localScale;
        scaleLette = true;
    }

    /// <summary>
    /// Struck by an arrow (FrecciaArchery, as it goes in): the arrow in the target says whose it is,
    /// and how near the centre its line goes gives the hit's points (3 within a third of the radius,
    /// 2 within two thirds, else 1); the controller counts the target off for that player. A target
    /// struck down takes no more hits.
    /// </summary>
    public void Distruggi()
    {
        if (!myCollider.enabled)
            return;

        Vector2 centro = transform.TransformPoint(myCollider.offset);
        float raggio = myCollider.radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
        FrecciaArchery freccia = null;
        float scarto = float.MaxValue;
        foreach (Collider2D collider in Physics2D.OverlapCircleAll(centro, raggio))
        {
            FrecciaArchery trovata = collider.GetComponent<FrecciaArchery>();
            if (trovata == null)
                continue;

            // How far the arrow's line of flight passes from the centre.
            Vector2 direzione = trovata.transform.right;
            Vector2 versoCentro = centro - (Vector2)trovata.transform.position;
            float scartoTrovata = Mathf.Abs(direzione.x * versoCentro.y - direzione.y * versoCentro.x);
            if (scartoTrovata < scarto)
            {
                freccia = trovata;
                scarto = scartoTrovata;
            }
        }
        if (freccia == null)
            return;

        puntiColpo = scarto <= raggio / 3 ? 3 : scarto <= raggio * 2 / 3 ? 2 : 1;
        ControllerArchery.istanza.BersaglioDistrutto(freccia.giocatore, this);
    }

    /// <summary>
    /// Struck down by giocatore: the hit's points go to them (the level ends by its own rule, not
    /// at a score), and the target takes no more hits, sounds, and shrinks away, to be put back
    /// hidden for the next time its pattern comes.
    /// </summary>
    public void Distruggi(Giocatore giocatore)
    {
        myCollider.enabled = false;
        ControllerArchery.istanza.AumentaPunteggioGiocatore(giocatore, puntiColpo, false);
        ControllerArchery.istanza.suonoBersaglio.Play();
        gameObject.LeanScale(Vector3.zero, 0.3f).setEase(LeanTweenType.easeInOutBack).setOnComplete(delegate
        {
            Resetta(false);
        });
    }

    /// <summary>
    /// Put back as it was for the next time its pattern comes: full size (its face too), hittable,
    /// worth one point until an arrow is measured in it; shown (attivo) or hidden.
    /// </summary>
    public void Resetta(bool attivo)
    {
        LeanTween.cancel(gameObject);
        if (scaleLette)
        {
            LeanTween.cancel(transform.GetChild(0).gameObject);
            transform.localScale = scalaIniziale;
            transform.GetChild(0).localScale = scalaFacciaIniziale;
        }
        myCollider.enabled = true;
        puntiColpo = 1;
        gameObject.SetActive(attivo);
    }

    /// <summary>
    /// A hit resets the target only when no arrow is set and it is error area 2. Otherwise it turns
    /// on the soft effect. Both outlines are hidden either way.
    /// </summary>
    public void Colpito(Giocatore giocatore)
    {
        if (!schema.setFreccia && schema.isAreaErrore2())
        {
            Resetta();
        }
        else
            schema.myRenderer.SetFloat("_CallSoft", 1f);

        schema.MostraSchema(false);
        schema.MostraSchemaReale(false);
    }

    /// <summary>
    /// Also disables the collider, so the target takes no more hits until it is enabled again.
    /// </summary>
    public void Resetta()
    {
        schema.colpito = false;
        schema.fall = false;
        schema.inMovimento = false;
        myCollider.enabled = false;
        schema.arrivatoInCentro = false;
    }
}
