using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the archery level: activates one target pattern at a time and ends the level when a pattern
/// has no targets and no arrows left.
/// </summary>
public class ControllerArchery : ControllerLivello
{

    public Transform containerSchemi;
    [ReadOnly] public SchemaArchery[] schemi;

    public ArcoArchery arcoRosso;
    public ArcoArchery arcoBlu;

    public AudioClip[] suonoBersaglio;


    [ReadOnly] public int bersagliInCampo = 0;
    public SchemaArchery schemaAttivo;
    bool isCambiandoSchema = false;

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_19;
    public override void Start()
    {
        base.Start();

        StartCoroutine(CoroutineStart());
    }

    IEnumerator CoroutineStart()
    {
        // Waits one frame so other components finish their own Start before the first pattern is
        // set up.
        yield return null;

        IniziaSchema();
    }

    public void IniziaSchema()
    {
        StartCoroutine(CambiaSchema());
    }


    public void FrecciaLanciata()
    {
        arcoRosso.giocatoreControllato.InGioco();
        arcoBlu.giocatoreControllato.InGioco();
    }

    public void BersaglioDistrutto(Giocatore giocatore)
    {
        bersagliInCampo--;

        schemaAttivo.BersaglioColpito(GetComponent<BersaglioArchery>(), giocatore);

        // With no targets left, the level ends only when arrows are also spent; otherwise the next
        // pattern starts.
        if(bersagliInCampo <= 0 && schemaAttivo.munizioni <= 0)
        {
            FineSchema();
        } else if (bersagliInCampo <= 0)
        {
            IniziaSchema();
        }
    }

    public void FineSchema()
    {
        AbilitaDisabilita(false);
        OnLivelloConclusoValore(schemi.Length);

    }

    IEnumerator CambiaSchema()
    {
        // Guards against overlapping pattern changes; a second call while one is running does
        // nothing.
        if (isCambiandoSchema)
            yield break;

        isCambiandoSchema = true;

        yield return new WaitForSeconds(1f);

        DisattivaSchemi();

        yield return new WaitForSeconds(1f);

        // Levels past the last pattern keep reusing the last one, e.g. level 7 with 5 patterns
        // uses index 4.
        int indiceSchema = GameManager.istanza.datiUtente.livelloAttuale >= schemi.Length ? schemi.Length - 1 : GameManager.istanza.datiUtente.livelloAttuale;

        schemaAttivo = schemi[indiceSchema];

        schemaAttivo.Imposta();
        // Overwrites the count Imposta just incremented, so the counter equals the pattern's
        // target count.
        bersagliInCampo = schemaAttivo.listaBersagli.Length;

        isCambiandoSchema = false;
    }

    void DisattivaSchemi()
    {
        foreach(SchemaArchery scriptSchema in schemi)
        {
            scriptSchema.DisattivaBersagli(true);
        }
    }

}
