using System.Collections;
using UnityEngine;

/// <summary>
/// A paw's timeline (ZampaGatto.entraOutro): the paw shows and takes its slot, slides in, waits
/// attesa seconds over the track, slams down, lifts and slides out along curvaUscita, then hides.
/// Its own object (the paw's stripes) is scaled by the level as the outro plays.
/// </summary>
public class TimelineZampa : MonoBehaviour
{
    public ZampaGatto zampaGatto;
    [Tooltip("Secondi che la zampa aspetta sopra la pista prima di abbassarsi")]
    public float attesa = 1;

    public void PlayTimeline()
    {
        StartCoroutine(TimelineCoroutine());
    }

    IEnumerator TimelineCoroutine()
    {
        zampaGatto.isOccupata = true;
        zampaGatto.controlMesh.SetActive(true);
        zampaGatto.Entra(0);
        // The physical collider comes on when the slide in is over.
        yield return new WaitUntil(() => zampaGatto.colliderZampaFisico.enabled);
        yield return new WaitForSeconds(attesa);

        zampaGatto.AbbassaZampa();
        // The slot is freed at the impact, and the shadow comes back once the paw is up again.
        yield return new WaitUntil(() => !zampaGatto.isOccupata);
        yield return new WaitUntil(() => zampaGatto.ombra.gameObject.activeSelf);

        Transform zampa = zampaGatto.zampa;
        Vector3 partenza = zampa.position;
        for (float i = 0; i < 1; i += zampaGatto.velocitaUscita * Time.deltaTime)
        {
            zampa.position = Vector3.Lerp(partenza, zampaGatto.posizioneFuori.position, zampaGatto.curvaUscita.Evaluate(i));
            yield return null;
        }
        zampa.position = zampaGatto.posizioneFuori.position;
        zampaGatto.controlMesh.SetActive(false);
    }
}
