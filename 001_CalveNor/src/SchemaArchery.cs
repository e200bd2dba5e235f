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
    public void Imposta()
    {
        // The pattern object must be active before its children are fetched, since
        // GetComponentsInChildren skips inactive objects by default.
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
        listaBersagli = GetComponentsInChildren<BersaglioArchery>();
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
            // Targets already inactive are skipped so they are not animated again.
            if (script.gameObject.activeSelf == false)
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
