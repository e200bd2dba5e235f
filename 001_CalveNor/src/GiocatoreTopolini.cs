using System.Collections;
using UnityEngine;

/// <summary>
/// A player's side of the mice game, as its mouse reaches it: which player it is, the button their
/// finger holds the mouse with (tastoTopolini, on their half of the screen), whether their mouse is
/// in play (palloneAttivo), and the next mouse that comes back at the start when a paw catches one.
/// </summary>
public class GiocatoreTopolini : MonoBehaviour
{
    public Giocatore giocatore;
    public ControllerTopolini controller;
    public Touchable tastoTopolini;
    [Tooltip("Il topolino che torna, disattivato")]
    public Topolino prefabTopolino;
    public Transform posizioneIniziale;
    public float tempoRitorno = 1;
    [ReadOnly] public bool palloneAttivo = true;

    /// <summary>The player's mouse broke: the next comes back at the start after tempoRitorno.</summary>
    public void Spezza()
    {
        StartCoroutine(RitornaCoroutine());
    }

    IEnumerator RitornaCoroutine()
    {
        yield return new WaitForSeconds(tempoRitorno);
        Topolino topolino = Instantiate(prefabTopolino, posizioneIniziale.position, posizioneIniziale.rotation, prefabTopolino.transform.parent);
        topolino.gameObject.SetActive(true);
        if (giocatore == Giocatore.ROSSO)
            controller.topoRosso = topolino;
        else
            controller.topoBlu = topolino;
        palloneAttivo = true;
    }
}
