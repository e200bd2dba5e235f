/*
 * Runs the sushi plate level. Start lays the pieces one by one, 0.6 s apart, into slots shifted
 * forward by the difficulty. Update waits until every piece has been eaten (made inactive), then
 * destroys them, shows a 100-point popup and lays a new set, using malus pieces when isMalus is
 * set. The chopsticks report back through Mancato, which charges the mistake and updates accuracy,
 * and through TogliPezzo, which plays the eat sound and pulses the middle circle. PrendePezzoCPU
 * gates the CPU's slips against a timer that Update advances. pezziInCampo needs
 * numeroPezziInGioco slots before laying starts, and Inizializza makes it so.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class ControllerSushi : ControllerLivello
{
    /// <summary>
    /// The sushi game's own levels (not the class ValoreDifficolta of ControllerLivello.cs): how
    /// often the CPU may slip, and which slots the pieces start from.
    /// </summary>
    public enum ValoreDifficolta { BASSO, MEDIO, ALTO }

    public float velocitaRotazione;
    public int numeroPezziInGioco;
    public int puntiInMenoPerErrore;
    public float difficoltaCPU;
    [Header("Difficoltà CPU")]
    public ValoreDifficolta sogliaErroreCPU;
    [Header("Gioco")]
    public BacchetteSushi giocatoreBlu;
    public Rotazione scriptRotazione;
    public AudioClip[] suoniErrore;
    public AudioClip[] suoniPreso;
    public AudioClip[] suoniPresoOnigiri;
    public AudioClip[] suoniChomp;
    public Transform telecamera;
    public Transform cerchioInMezzo;
    public Transform cerchioInMezzoBordo;
    public Transform[] posizioniInizialiPezzi;
    public GameObject prefabSashimi;
    public GameObject[] pezziInCampo;

    /// <summary>
    /// Set while a new plate is being laid, so Update doesn't clear and lay again. It is cleared
    /// when the last piece's move completes.
    /// </summary>
    private bool isCreatingPezzi;
    /// <summary>
    /// Seconds since the CPU last took a piece. It grows in Update only in a CPU game and is reset
    /// by PrendePezzoCPU.
    /// </summary>
    private float timerErroreCPU;
    /// <summary>
    /// Seconds the CPU must wait before it may take a piece of the other side: 1.5, 2.5 or 3.5 for
    /// BASSO, MEDIO or ALTO.
    /// </summary>
    private float sogliaErroreCPURicavata;

    public override void Start()
    {
        base.Start();
        StartCoroutine(InizializzaCoroutine());
    }

    IEnumerator InizializzaCoroutine()
    {
        // Read once, when the coroutine starts at the end of Start. A later change to
        // sogliaErroreCPU no longer changes the seconds.
        switch (sogliaErroreCPU)
        {
            case ValoreDifficolta.BASSO:
                sogliaErroreCPURicavata = 1.5f;
                break;
            case ValoreDifficolta.MEDIO:
                sogliaErroreCPURicavata = 2.5f;
                break;
            case ValoreDifficolta.ALTO:
                sogliaErroreCPURicavata = 3.5f;
                break;
        }

        GameObject prefSushi = prefabSushi;
        // A sushiAttivo of 2 lays sashimi, and any other value lays the regular sushi.
        if (profiloAttivo.sushiAttivo == 2) prefSushi = prefabSashimi;

        for (int i=0;i<numeroPezziInGioco;i++)
        {
            GameObject sushiCreato = Instantiate(prefSushi, posizioniInizialiPezzi[i]);
            Vector3 posizioneFine = posizioniInizialiPezzi[i].position;
            Transform parentFine = cerchioInMezzo;
            // Harder levels shift each piece two slots on (ALTO) or one (MEDIO), so
            // posizioniInizialiPezzi needs numeroPezziInGioco + 2 or + 1 entries. For example, 4
            // pieces at ALTO use slots 2 to 5 of 6.
            if (difficolta == ValoreDifficolta.ALTO)
            {
                posizioneFine = posizioniInizialiPezzi[i+2].position;
                sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 2]);
                parentFine = posizioniInizialiPezzi[i + 2];
            }
            else if(difficolta == ValoreDifficolta.MEDIO)
            {
                posizioneFine = posizioniInizialiPezzi[i + 1].position;
                sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 1]);
                parentFine = posizioniInizialiPezzi[i + 1];
            }
            pezziInCampo[i] = sushiCreato;
            // After the reparent, zeroing the local position puts the piece on posizioneFine at
            // once.
            sushiCreato.transform.localPosition = Vector3.zero;

            pezziInCampo[i].GetComponent<SushiFacile>().coloreMaterialeFacile = profiloAttivo.coloreOutlinePezzi;
            pezziInCampo[i].GetComponent<SushiFacile>().materialeFacile = coloreMaterialePezzi;
            pezziInCampo[i].GetComponent<SushiFacile>().materialeControllerFacile = this;
            pezziInCampo[i].GetComponent<SushiFacile>().CambiaMateriale();

            // Each move waits i seconds on top of the 0.6 s loop pause. At BASSO it ends by moving
            // the piece under cerchioInMezzo.
            sushiCreato.transform.DOMove(posizioneFine, sushiCreato.GetComponent<SushiFacile>().velocitaTrasporto).SetDelay(1 * i).SetEase(Ease.Linear).SetLink(gameObject).onComplete = delegate {
                sushiCreato.transform.SetParent(parentFine);
            };
            sushiCreato.GetComponent<SushiFacile>().untouchable = false;

            yield return new WaitForSeconds(0.6f);
        }


        pezziInCampo[0].GetComponent<SushiFacile>().RiproduciNota();
    }



    /// <summary>
    /// The plate turns at velocitaRotazione (degrees a frame), the pieces' places are made ready,
    /// and the CPU may slip as often as the difficulty chosen gives: Easy BASSO, Normal MEDIO, Hard
    /// ALTO.
    /// </summary>
    public override void Inizializza()
    {
        scriptRotazione.velocita = velocitaRotazione;
        scriptRotazione.SetIsPlaying(true);
        // Slot i holds the ith piece. Update won't refill the plate while any slot is still null.
        pezziInCampo = new GameObject[numeroPezziInGioco];
        sogliaErroreCPU = impostazioneDifficolta == Difficolta.Easy ? ValoreDifficolta.BASSO : impostazioneDifficolta == Difficolta.Hard ? ValoreDifficolta.ALTO : ValoreDifficolta.MEDIO;
    }

    /// <summary>
    /// The CPU's time since the last piece it took runs on, and a plate whose pieces have all been
    /// eaten is cleared and laid again.
    /// </summary>
    void Update()
    {
        if (!isGameStarted)
            return;
        if (CPU)
            timerErroreCPU += Time.deltaTime;
        // Refills only when every slot holds an inactive piece. An empty slot, or a piece already
        // destroyed, reads as null and blocks the refill. isCreatingPezzi stops this from running
        // again until the new set is laid.
        if (!isCreatingPezzi && System.Array.TrueForAll(pezziInCampo, pezzo => pezzo != null && !pezzo.activeSelf))
        {
            isCreatingPezzi = true;
            foreach (GameObject pezzo in pezziInCampo)
                Destroy(pezzo);
            PezziFiniti();
        }
    }

    public void Mancato(Giocatore giocatore)
    {
        GameSounds.instance.PlaySfx(suoniErrore[UnityEngine.Random.Range(0, suoniErrore.Length)]);
        SegnalaErrore(giocatore);

        // Logged under the number this mistake will have, with the accuracy from before it.
        // AggiornaAccuratezza then counts the mistake and recomputes.
        statistiche.errori.Add(numeroErrori + 1, accuratezza);
        Debug.Log("ERRORE " + (numeroErrori + 1) + " A " + accuratezza);

        AggiornaAccuratezza(0);

        if(tutorialRunning)
            StartCoroutine(TutorialUpdate());
    }

    public void TogliPezzo(Giocatore giocatore, bool isOnigiri = false)
    {
        // A CPU game plays no pick sound for either side. Otherwise a random clip plays, from the
        // onigiri set when isOnigiri is true.
        if(!cpu)
        GameSounds.instance.PlaySfx(isOnigiri ? suoniPresoOnigiri[UnityEngine.Random.Range(0, suoniPresoOnigiri.Length)] : suoniPreso[UnityEngine.Random.Range(0, suoniPreso.Length)]);
        // Kills any pulse still running, so quick hits restart it from whatever scale the circle
        // has: up to 1.1 in 0.15 s, then slowly to 1.2 over 2.5 s.
        cerchioInMezzo.DOKill();
        cerchioInMezzo.DOScale(1.1f, 0.15f).SetLink(gameObject).SetEase(Ease.OutCubic).onComplete = delegate
        {
            cerchioInMezzo.DOScale(1.2f, 2.5f).SetLink(gameObject).SetEase(Ease.InCubic);
        };
    }

    public void PezziFiniti()
    {
        StartCoroutine(PezziFinitiCoroutine());
    }

    public System.Collections.IEnumerator PezziFinitiCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        // Sets the score to 100 rather than adding to it. The popup music flag stays on for the 2
        // s the popup shows.
        punteggio = 100;
        punteggioDaSalvare = 100;
        aggiungiPunti.music300 = true;
        aggiungiPunti.TriggerPopup(punteggio.ToString());
        yield return new WaitForSeconds(2);
        aggiungiPunti.music300 = false;

        CreaPezzi();
        yield break;
    }

    void CreaPezzi()
    {
        StartCoroutine(CreaPezziCoroutine());
    }

    IEnumerator CreaPezziCoroutine()
    {
        isCreatingPezzi = true;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < numeroPezziInGioco; i++)
        {
            // A copy of i for the move callbacks, which run seconds later, when the loop variable
            // would hold its final value.
            int indice = i;
            // The prefab is the malus piece when isMalus is set, otherwise sashimi or sushi by
            // sushiAttivo, as in Start.
            GameObject sushiCreato = Instantiate(isMalus ? prefabSushiMalus : (profiloAttivo.sushiAttivo == 2 ? prefabSashimi : prefabSushi), posizioniInizialiPezzi[i]);
            Vector3 posizioneFine = posizioniInizialiPezzi[i].position;
            Transform parentFine = cerchioInMezzo;
            if (isMalus)
            {
                // isMalus needs this object to be a ControllerMalus, because the cast gives null
                // otherwise and the first piece's sekigamiController call needs it.
                ControllerMalus malus = this as ControllerMalus;
                if(difficolta == ValoreDifficolta.ALTO)
                {
                    posizioneFine = posizioniInizialiPezzi[i + 2].position;
                    sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 2]);
                    parentFine = posizioniInizialiPezzi[i + 2];
                }
                else if (difficolta == ValoreDifficolta.MEDIO)
                {
                    posizioneFine = posizioniInizialiPezzi[i + 1].position;
                    sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 1]);
                    parentFine = posizioniInizialiPezzi[i + 1];
                }
                pezziInCampo[i] = sushiCreato;
                sushiCreato.transform.localPosition = Vector3.zero;

                // Malus pieces carry both SushiFacile, for the material, and SushiMalus, for speed
                // and touch.
                sushiCreato.GetComponent<SushiFacile>().coloreMaterialeFacile = profiloAttivo.coloreOutlinePezzi;
                sushiCreato.GetComponent<SushiFacile>().materialeControllerFacile = this;
                sushiCreato.GetComponent<SushiFacile>().materialeMalus = coloreMaterialePezzi;
                sushiCreato.GetComponent<SushiFacile>().CambiaMateriale();
                sushiCreato.transform.DOMove(posizioneFine, sushiCreato.GetComponent<SushiMalus>().velocitaTrasporto).SetDelay(1 * i).SetEase(Ease.Linear).SetLink(gameObject).onComplete = delegate {
                    sushiCreato.transform.SetParent(parentFine);

                    // Each move starts about 1.6·i s in (the 0.6 s loop pause plus an i-second
                    // delay). With equal velocitaTrasporto, the last index finishes last, so its
                    // completion marks the whole set laid; with 4 pieces, that is index 3.
                    if (indice == numeroPezziInGioco - 1) isCreatingPezzi = false;
                };
                sushiCreato.GetComponent<SushiMalus>().untouchable = false;
                sushiCreato.GetComponent<Animator>().enabled = false;
                // The first piece of a malus set lights the sekigami and sounds the note.
                if (i == 0)
                {
                    malus.sekigamiController.evidenzia = true;
                    GameSounds.instance.PlaySfx(inNota);
                }
            }
            else
            {
                if (difficolta == ValoreDifficolta.ALTO)
                {
                    posizioneFine = posizioniInizialiPezzi[i + 2].position;
                    sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 2]);
                    parentFine = posizioniInizialiPezzi[i + 2];
                }
                else if (difficolta == ValoreDifficolta.MEDIO)
                {
                    posizioneFine = posizioniInizialiPezzi[i + 1].position;
                    sushiCreato.transform.SetParent(posizioniInizialiPezzi[i + 1]);
                    parentFine = posizioniInizialiPezzi[i + 1];
                }
                pezziInCampo[i] = sushiCreato;
                sushiCreato.transform.localPosition = Vector3.zero;

                sushiCreato.GetComponent<SushiFacile>().coloreMaterialeFacile = profiloAttivo.coloreOutlinePezzi;
                sushiCreato.GetComponent<SushiFacile>().materialeFacile = coloreMaterialePezzi;
                sushiCreato.GetComponent<SushiFacile>().materialeControllerFacile = this;
                sushiCreato.GetComponent<SushiFacile>().CambiaMateriale();
                sushiCreato.transform.DOMove(posizioneFine, sushiCreato.GetComponent<SushiFacile>().velocitaTrasporto).SetDelay(1 * i).SetEase(Ease.Linear).SetLink(gameObject).onComplete = delegate {
                    sushiCreato.transform.SetParent(parentFine);

                    if (indice == numeroPezziInGioco - 1) isCreatingPezzi = false;
                };
                sushiCreato.GetComponent<SushiFacile>().untouchable = false;
                if (i == 0)
                {
                    GameSounds.instance.PlaySfx(inNota);
                    sushiCreato.GetComponent<SushiFacile>().RiproduciNota();
                }
            }

            yield return new WaitForSeconds(0.6f);
        }
    }

    /// <summary>
    /// A mistake costs its player puntiInMenoPerErrore points.
    /// </summary>
    private void SegnalaErrore(Giocatore giocatore)
    {
        DiminuisciPunteggioGiocatore(giocatore, puntiInMenoPerErrore);
    }

    /// <summary>
    /// Counts a mistake (valore 0) and works the accuracy out again: the share of the pieces taken
    /// that were right. The right ones are the points scored, with those that mistakes took back.
    /// </summary>
    private void AggiornaAccuratezza(float valore)
    {
        // Only a valore of 0 counts a mistake, and any other value just recomputes.
        if (valore == 0)
            numeroErrori++;
        // Example: punteggioRosso 6, punteggioBlu 3 and two mistakes at 1 point each give giusti =
        // 9 + 2 = 11, so accuracy = 11 / 13 ≈ 0.85. Max(1, …) stops a start with no points and no
        // mistakes from dividing by zero.
        float giusti = punteggioRosso + punteggioBlu + numeroErrori * puntiInMenoPerErrore;
        accuratezza = giusti / Mathf.Max(1, giusti + numeroErrori);
    }

    /// <summary>
    /// A mistake in the tutorial stops the plate for a second, so that the player sees which
    /// pieces are theirs before it turns on.
    /// </summary>
    IEnumerator TutorialUpdate()
    {
        scriptRotazione.SetIsPlaying(false);
        yield return new WaitForSeconds(1);
        scriptRotazione.SetIsPlaying(true);
    }

    /// <summary>
    /// Whether the CPU's chopsticks take a piece of that side now: their own always; the other
    /// side's (a slip) only once sogliaErroreCPURicavata seconds have gone since the last piece
    /// they took. Taking one starts that time again.
    /// </summary>
    public bool PrendePezzoCPU(Giocatore giocatorePezzo)
    {
        // Example at ALTO (3.5 s): a piece of its own side is always taken. One of the other side
        // 2 s after the last take is refused, but at 3.6 s it is taken and the timer restarts.
        if (giocatorePezzo != giocatoreBlu.giocatore && timerErroreCPU < sogliaErroreCPURicavata)
            return false;
        timerErroreCPU = 0;
        return true;
    }

    // Members the sushi files call.
    [Header("Colori")]
    public Color arancioneChiaro;
    public Color bluChiaro;
    public Color cpuBluScuro;
    public Color cpuVerdeScuro;
    /// <summary>
    /// Other names for the same colours, read by BacchetteSushi's gizmos.
    /// </summary>
    public Color orangeLight => arancioneChiaro;
    public Color blueLight => bluChiaro;
    public Color darkGreen => cpuVerdeScuro;
    [Header("Pezzi")]
    public GameObject prefabSushi;
    public GameObject prefabSushiMalus;
    public GameObject morsoArancio;
    public Material coloreMaterialePezzi;
    public ProfiloSushi profiloAttivo;
    public ValoreDifficolta difficolta;
    public bool isMalus;
    [Header("Suoni")]
    public AudioClip giocatoreSbagliatoSushi;
    public AudioClip audioClipPezzoGiusto;
    public AudioClip inNota;
    [Header("Punti")]
    public AggiungiPunti aggiungiPunti;
    public int punteggio;
    public int punteggioDaSalvare;
    public StatisticheSushi statistiche = new StatisticheSushi();
    public int numeroErrori;
    public float accuratezza = 1;
    public bool tutorialRunning;

    /// <summary>
    /// Read by BacchetteSushi in Start to decide whether a side is played by the CPU.
    /// </summary>
    public bool cpu => CPU;
    /// <summary>From the level's start until it is won.</summary>
    public bool isGameStarted => inizializzato && !vinto;
}
