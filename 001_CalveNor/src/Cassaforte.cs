/*
 * Banks a coin dropped on this safe: its Moneta value scores for giocatore through the level
 * controller, and the child of containerSoldi indexed by the coin's nazione shows that player's
 * count for it. A sound chosen by currency plays, the touch is released, the safe mesh takes the
 * player's new proportion, and the coin is handed back toward the coin pool.
 */
using UnityEngine;

using System;

public class Cassaforte : MonoBehaviour
{
    public GiocatoreRubasoldi giocatore;
    public GameObject meshCassaforte;

    public ControllerRubasoldi controllerLivello;

    public AudioClip suonoSoldi;

    public void PrendiSoldo(Trascinabile soldo) {
        // Wobble size is the coin value, at least 0.75, plus 0.25: value 0 gives 1, and value 3
        // gives 3.25.
        giocatore.WobbleTastoRubasoldi(Math.Max(soldo.GetComponent<Moneta>().valore, .75f) + .25f, .75f);
        controllerLivello.Punto(giocatore, soldo.GetComponent<Moneta>().valore);
        controllerLivello.containerSoldi.GetChild((int)soldo.GetComponent<Moneta>().nazione).GetComponent<TextController>().SetText(Convert.ToString(giocatore.monete[(int)soldo.GetComponent<Moneta>().nazione]));
        AudioSource source;
        if (soldo.GetComponent<Moneta>().nazione == Nazioni.USA)
            source = giocatore.audioManager.suoni[5];
        else if (soldo.GetComponent<Moneta>().nazione == Nazioni.EURO)
            source = giocatore.audioManager.suoni[2];
        else
            source = giocatore.audioManager.suoni[3];

        source.pitch = 1f;
        source.clip = suonoSoldi;
        source.Play();
        source.pitch = UnityEngine.Random.Range(.9f, 1.1f);
        source.Play();
        controllerLivello.RimuoviTocco(soldo.tocco);
        meshCassaforte.transform.localScale = giocatore.PrendiProporzioneCassaforte();
        StartCoroutine(_coroutine.Chiama(() => controllerLivello.poolMonete.SpegneUnaParticella(soldo.gameObject), 2, true));
    }
}
