/*
 * Runs a loop of timed matches between a red character and a blue one. Inizializza builds the
 * spawn-spot randomizer and starts the first match. IniziaMatch resets counters, characters and
 * both pools, then fades in and enables tapping through IniziaLivello. Update ticks once a second
 * to count down, drop coins and one banknote on free spots, and redden the clock in the last ten
 * seconds. A timeout or a capture runs MatchFinito, which blocks both characters, pauses and fades
 * back into IniziaMatch, so a new match always follows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SKCell;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class ControllerGuardieLadri : ControllerLivello {
    [Header("Parametri")] 
    public int durataPartita;
    public int sogliaSpawnMoneta;
    [ReadOnly] public int timerMatch;
    [ReadOnly] public bool matchInCorso;
    
    
    
    [Header("Riferimenti")] 
    public PersonaggioGuardieLadri personaggioRosso;
    public PersonaggioGuardieLadri personaggioBlu;
    public GameObject fader;
    public PoolSystem poolMonete;
    public PoolSystem poolBanconote;
    public TMP_Text scrittaSecondi;
    public Transform[] postiSpawnMoneta;
    public LookAt[] ostacoli;

    [Header("Suoni")] public AudioClip suonoCatturato;
    
    
    [ButtonInspector, SerializeField] bool inspector_bottone_27;
    
    /// <summary>
    /// Parallel to postiSpawnMoneta: entry i is true while spot i holds a coin or banknote.
    /// </summary>
    bool              [] postiSpawnMonetaOccupati;
    /// <summary>
    /// Time.time at which the next one-second tick is due; starting at zero, the first tick fires
    /// on the first frame.
    /// </summary>
    float             timerAggiornamento;
    int               secondiSpawnMoneta;
    int               moneteSpawnate;
    int               quandoEsceLaBanconota;
    int               match;
    RandomizerNonRipete randomizzatorePosizione;

    // Blue's character, the CPU's side, and red's, the player's.
    PersonaggioGuardieLadri ossy   => personaggioBlu;
    PersonaggioGuardieLadri player => personaggioRosso;

    public override void Start() {
        base.Start();
    }
    
    public override void Inizializza() {
        randomizzatorePosizione = new RandomizerNonRipete(postiSpawnMoneta.Length);
        IniziaMatch();
    }
    
    public void IniziaMatch() {
        match++;
        
        // One extra second because Update decrements before displaying: with durataPartita 60 the
        // first tick shows 60.
        timerMatch              = durataPartita + 1;
        matchInCorso            = true;
        secondiSpawnMoneta      = 0;
        moneteSpawnate          = 0;
        // The banknote replaces the fifth spawn: with sogliaSpawnMoneta 3, coins drop at seconds
        // 3, 6, 9 and 12 and the banknote at 15.
        quandoEsceLaBanconota   = sogliaSpawnMoneta * 5;
        
        postiSpawnMonetaOccupati = new bool[postiSpawnMoneta.Length];
        
        //resetto i giocatori
        ossy.Inizializza();
        player.Inizializza();
        
        //sposto i giocatori ai loro posti
        ossy.transform.position   = postiSpawnMoneta[0].position;
        player.transform.position = postiSpawnMoneta[4].position;

        poolMonete.DisattivaTutto();
        poolBanconote.DisattivaTutto();
        
        StartCoroutine(PauseSystem.FaiFadeInOut(fader, null, IniziaLivello));
    }
    
    /// <summary>
    /// Marks the chosen spot occupied and returns it. Example with five spots, postoJolly 2 and
    /// spots 2 and 3 taken: steps 0 and 1 bring postoJolly to zero, 2 and 3 are skipped as taken,
    /// and spot 4 is returned.
    /// </summary>
    public Transform PrendiNuovaMoneta(Transform monetaDaEscludere) {
        var postoJolly = randomizzatorePosizione.NuovoValore();

        // A spot is taken while an active coin or banknote stands on it.
        for (var i = 0; i < postiSpawnMoneta.Length; i++)
            postiSpawnMonetaOccupati[i] = poolMonete.Posizioni.Exists(m => m.position == postiSpawnMoneta[i].position) ||
                                          poolBanconote.Posizioni.Exists(m => m.position == postiSpawnMoneta[i].position);
        // A spawn Transform passed in by reference counts as free again, so a coin may be moved
        // onto its own spot.
        if (monetaDaEscludere != null) {
            for (var i = 0; i < postiSpawnMoneta.Length; i++) {
                if (postiSpawnMoneta[i] == monetaDaEscludere) {
                    postiSpawnMonetaOccupati[i] = false;
                    break;
                }
            }
        }

        // Each position, free or taken, consumes one step of postoJolly until it reaches zero,
        // then the first free spot from there, wrapping round to the first, is taken.
        for (var i = 0; i < 2 * postiSpawnMoneta.Length; i++) {
            if (postoJolly == 0) {
                if (!postiSpawnMonetaOccupati[i % postiSpawnMoneta.Length]) {
                    postiSpawnMonetaOccupati[i % postiSpawnMoneta.Length] = true;
                    return postiSpawnMoneta[i % postiSpawnMoneta.Length];
                }
            } else {
                postoJolly--;
            }
        }

        // Fallback when every spot is taken: the last spawn point.
        return postiSpawnMoneta[postiSpawnMoneta.Length - 1];
    }
    
    /// <summary>
    /// Compares only x distance. Returns null when neither pool reports any position; on a tie the
    /// first one found stays.
    /// </summary>
    public Transform PrendiMonetaPiuVicina(Vector3 posizione) {
        Transform monetaPiuVicina    = null;
        var       distanzaMonetePiu1 = Mathf.Infinity;

        //prendo la moneta più vicina a questo posto moneta (ovvero l'ultima moneta a cui era attaccato il personaggio)
        foreach (var t in poolMonete.Posizioni) {
            var distanza = Mathf.Abs(t.position.x - posizione.x);
            if (distanza < distanzaMonetePiu1) {
                distanzaMonetePiu1 = distanza;
                monetaPiuVicina    = t;
            }
        }

        // Shares the running minimum with the coins, so a banknote wins only if strictly closer.
        foreach (var t in poolBanconote.Posizioni) {
            var distanza = Mathf.Abs(t.position.x - posizione.x);
            if (distanza < distanzaMonetePiu1) {
                distanzaMonetePiu1 = distanza;
                monetaPiuVicina    = t;
            }
        }

        return monetaPiuVicina;
    }



    public void Update() {
        if (matchInCorso) {
            //eseguo ogni secondo un blocco
            if (Time.time > timerAggiornamento) {
                timerAggiornamento = Time.time + 1f;

                //ad ogni secondo viene detratto un punto al tempo rimanente
                timerMatch--;

                //ogni sogliaSpawnMoneta secondi esce una moneta, al secondo quandoEsceLaBanconota una banconota
                secondiSpawnMoneta++;
                if (secondiSpawnMoneta % sogliaSpawnMoneta == 0) {
                    moneteSpawnate++;
                    var pool = secondiSpawnMoneta == quandoEsceLaBanconota ? poolBanconote : poolMonete;
                    // Passing null excludes no spot, so only spots already holding a coin or
                    // banknote are avoided.
                    pool.Istanzia(PrendiNuovaMoneta(null).position, Vector3.zero);
                }

                //visualizzo i secondi rimanenti
                scrittaSecondi.text = timerMatch.ToString("00");
                if (timerMatch <= 10) {
                    scrittaSecondi.color = Color.red;

                    AudioSource asNonIntermittente;
                    // From 10 down to 4 the screen effect runs with sound 32; from 3 down, sound
                    // 12. Both play at double pitch.
                    if (timerMatch == 10 || timerMatch == 9 || timerMatch == 8 || timerMatch == 7 || timerMatch == 6 ||
                        timerMatch == 5 || timerMatch == 4) {
                        StartCoroutine(ControllerQualitaSchermo.Instance.active_xor_and());
                        asNonIntermittente = ControllerSuoni.Instance.PlaySound(32, 0.2f);
                    }
                    else {
                        asNonIntermittente = ControllerSuoni.Instance.PlaySound(12, 0.2f);
                    }
                    asNonIntermittente.pitch = 2.0f;
                }
                else {
                    scrittaSecondi.color = Color.white;
                }

                //il tempo rimanente è scaduto
                if (timerMatch <= 0) {
                    //fine gioco
                    matchInCorso = false;
                    // Clearing matchInCorso first stops further ticks during the two-second wait.
                    FineMatch(2f);
                }
            }
        }
    }

    void FineMatch(float tempoAttesa = 0f) {
        StartCoroutine(MatchFinito(true, tempoAttesa));
    }

    /// <summary>
    /// Ends the match at once, with no wait before the characters are blocked.
    /// </summary>
    public void GiocatoreCatturato(Giocatore giocatore) {
        matchInCorso = false;
        StartCoroutine(MatchFinito(true));
    }

    /// <summary>
    /// The fade has cleared: both characters can move.
    /// </summary>
    void IniziaLivello() {
        personaggioRosso.SetCanTap(true);
        personaggioBlu.SetCanTap(true);
    }

    public void ImpostaOstacoli(Transform target) {
        foreach (var item in ostacoli) {
            item.Inizializza(target);
        }
    }

    /// <summary>
    /// Steps run in order: optional wait, block both characters, play the capture sound, wait for
    /// the pause coroutine, then fade with IniziaMatch as its callback, which itself starts the
    /// fade that ends in IniziaLivello.
    /// </summary>
    IEnumerator MatchFinito(bool ultimoMatch, float tempoAttesa = 0f) {
        if (tempoAttesa > 0f) yield return new WaitForSeconds(tempoAttesa);
        personaggioRosso.Blocca();
        personaggioBlu.Blocca();
        ControllerSuoni.Instance.PlaySound(suonoCatturato);
        yield return StartCoroutine(PauseSystem.MettiPausa(false));

        yield return StartCoroutine(PauseSystem.FaiFadeInOut(fader, IniziaMatch, null));
    }
}
