using SKUnityToolkit.SerializableDictionary;
using System.Collections;
using UnityEngine;

/// <summary>
/// One pattern of targets with its own arrow allowance; its child targets are re-read before each
/// use.
/// </summary>
public class SchemaArchery : MonoBehaviour
{
    [Header("Quante munizioni potrà sparare il giocatore in questo scema?")]
    public int munizioni = 10;

    public ControllerArchery controllerLivello;

    public BersaglioArchery[] listaBersagli;

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_12;

    // What BersaglioArchery.Colpito reads and sets of its pattern: the state of the hit, the
    // pattern's material, and its outlines (the one drawn and the real one).
    [ReadOnly] public bool setFreccia;
    [ReadOnly] public bool colpito;
    [ReadOnly] public bool fall;
    [ReadOnly] public bool inMovimento;
    [ReadOnly] public bool arrivatoInCentro;
    public bool areaErrore2;
    public Material myRenderer;
    public GameObject contornoSchema;
    public GameObject contornoSchemaReale;

    /// <summary>
    /// Whether the pattern is the second error area.
    /// </summary>
    public bool isAreaErrore2()
    {
        return areaErrore2;
    }

    public void MostraSchema(bool mostra)
    {
        if (contornoSchema != null)
            contornoSchema.SetActive(mostra);
    }

    public void MostraSchemaReale(bool mostra)
    {
        if (contornoSchemaReale != null)
            contornoSchemaReale.SetActive(mostra);
    }

    public void Imposta()
    {
        // The pattern object is made active, and its targets fetched hidden or not, so those struck
        // down the last time it came are shown again.
        gameObject.SetActive(true);

        PrendiBersagli();

        foreach (BersaglioArchery script in listaBersagli)
        {
            script.gameObject.SetActive(true);

            ControllerArchery.istanza.bersagliInCampo++;
        }
    }

    public void DisattivaBersagli(bool animazione = false)
    {
        if (animazione)
        {
            // The animated path waits one second, then shrinks each still active target before
            // resetting it.
            StartCoroutine(ResettaSchema());
        }
        else
        {
            PrendiBersagli();

            foreach (BersaglioArchery script in listaBersagli)
            {
                script.Resetta(false);
            }
        }
    }

    void PrendiBersagli()
    {
        listaBersagli = GetComponentsInChildren<BersaglioArchery>(true);
    }

    /// <summary>
    /// Returns the first active child in hierarchy order, or null when every child is inactive.
    /// </summary>
    public Transform PrendiBersaglioAttivo()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                return transform.GetChild(i);
            }
        }

        return null;
    }

    IEnumerator ResettaSchema()
    {
        yield return new WaitForSeconds(1f);

        PrendiBersagli();

        foreach (BersaglioArchery script in listaBersagli)
        {
            // Targets already inactive are skipped so they are not animated again, and so are
            // those of the pattern in play, shown in the frame this wait ends.
            if (script.gameObject.activeSelf == false || ControllerArchery.istanza.schemaAttivo == this)
                continue;

            // Two steps: the first child shrinks to 0.05, then the whole target scales to zero
            // before being reset.
            script.transform.GetChild(0).LeanScale(new Vector3(0.05f, 0.05f, 0.05f), 0.25f).setEase(LeanTweenType.linear).setOnComplete(delegate
            {
                script.gameObject.LeanScale(Vector3.zero, 0.3f).setEase(LeanTweenType.easeInOutBack).setOnComplete(delegate
                {
                    script.Resetta(false);
                });

            });
        }
    }

    public void BersaglioColpito(BersaglioArchery bersaglio, Giocatore giocatore)
    {
        PrendiBersagli();

        foreach (BersaglioArchery script in listaBersagli)
        {
            // Only the matching active target is destroyed; inactive or other targets are left as
            // they are.
            if (script.gameObject.activeSelf == false || script != bersaglio)
                continue;

            script.Distruggi(giocatore);

        }
    }

}
