/*
 * Runs a two-player sword round: it spawns one sword per player under containerSpade, counts each
 * player's throws, and after two throws makes that player wait durataTimer seconds before the next
 * sword. Spada.OnRelease reports a held sword being let go through SpadaLanciata, which raises the
 * counters. ProssimaSpada then either spawns at once or starts the wait, and Update or a
 * timer-bonus hit ends the wait through TerminaTimer, which spawns again. BersaglioColpito handles
 * a hit target: a timer bonus breaks the hitter's wait, and a turn-change target zeroes its
 * counter. One timer sprite is shared and moved between the two players' slots, and every camera
 * shake restarts from the position saved in Start.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class ControllerSpade : ControllerLivello
{
    [Header("CPU")]
    public Vector2 intervalloSogliaPrimaDiLanciareCPUEasy;
    public Vector2 intervalloSogliaPrimaDiLanciareCPUMedium;
    public Vector2 intervalloSogliaPrimaDiLanciareCPUHard;
    public Difficolta difficoltaIA => impostazioneDifficolta;
    /// <summary>
    /// Picks a fresh random wait for the CPU in the x..y range of its difficulty, both ends
    /// included by Unity's float Random.Range; e.g. Easy at (1, 3) can give 2.4. A difficulty
    /// outside the three listed returns a fixed 1.
    /// </summary>
    public float PrendiSogliaPrimaDiLanciare()
    {
        if (difficoltaIA == Difficolta.Easy) return Random.Range(intervalloSogliaPrimaDiLanciareCPUEasy.x, intervalloSogliaPrimaDiLanciareCPUEasy.y);
        if (difficoltaIA == Difficolta.Medium) return Random.Range(intervalloSogliaPrimaDiLanciareCPUMedium.x, intervalloSogliaPrimaDiLanciareCPUMedium.y);
        if (difficoltaIA == Difficolta.Hard) return Random.Range(intervalloSogliaPrimaDiLanciareCPUHard.x, intervalloSogliaPrimaDiLanciareCPUHard.y);
        return 1f;
    }

    [Space]
    public GameObject containerSpade;

    [ReadOnly]
    public Spada spadaRossa;
    GameObject spadaRossaObj;
    [ReadOnly]
    public Spada spadaBlu;
    GameObject spadaBluObj;

    /// <summary>
    /// Throws counted for each player, 0 to 2: SpadaLanciata raises and caps them, TerminaTimer and
    /// a turn-change hit put them back to 0, and ProssimaSpada reads 2 as the start of a wait.
    /// </summary>
    public int toccoRossoAttivo;
    public int toccoBluAttivo;

    public GameObject telecamera;

    public GameObject prefabSpadaRossa;
    public GameObject prefabSpadaBlu;

    /// <summary>
    /// Keeps the thrown sword after CreaSpada points spadaRossa or spadaBlu at a new one.
    /// </summary>
    [HideInInspector]
    public Spada spadaLanciataRossa;
    [HideInInspector]
    public Spada spadaLanciataBlu;

    public bool spadaRossaPresa;
    public bool spadaBluPresa;

    public AudioClip[] suoniSwish;
    public AudioClip[] suoniClang;
    public AudioClip suonoBersaglio;

    public CPU_Spada scriptCPU;

    [Header("Giocatori")]
    public GiocatoreSpade giocatore1Script;
    public GiocatoreSpade giocatore2Script;

    [Header("Timer")]
    public GameObject spriteTimer;
    public float posizioneInizialeTimerSprites;
    public float offsetTimerSprites;
    public AudioClip audioOggettoBonus;
    [Tooltip("Secondi di attesa dopo il secondo lancio")]
    public float durataTimer;
    private DG.Tweening.Tween iniziaAnimazione;

    /// <summary>
    /// Null while the game goes on; once it is won, the player ahead.
    /// </summary>
    public Giocatore? livelloFinito => vinto ? GetGiocatoreConPunteggioMaggiore() : null;

    /// <summary>
    /// Camera rest position, taken in Start before any shake, so each shake starts and ends there.
    /// </summary>
    private Vector3 posizioneInizialeTelecamera;

    public override void Start()
    {
        base.Start();

        CreaSpada(giocatore1Script);
        CreaSpada(giocatore2Script);

        posizioneInizialeTelecamera = telecamera.transform.position;
    }

    /// <summary>
    /// Blue is the CPU's in a game against it; a new game starts unpaused.
    /// </summary>
    public override void Inizializza()
    {
        SharedReferences.in_pausa = false;
        giocatore1Script.isCpu = false;
        giocatore2Script.isCpu = CPU;
        if (CPU)
        {
            scriptCPU.Inizializza();
        }
    }

    /// <summary>
    /// Each running wait counts down, and ends at zero, or once a turn change gave the player's
    /// throws back.
    /// </summary>
    private void Update()
    {
        foreach (GiocatoreSpade giocatore in new[] { giocatore1Script, giocatore2Script })
        {
            if (!giocatore.timerAttivo)
                continue;
            giocatore.tempoTimer -= Time.deltaTime;
            // The zero check lets a CambioTurno hit, which zeroes the counter, end the running
            // wait on the next frame; TerminaTimer can also run from the bonus fade, and its own
            // guard stops a second run.
            if (giocatore.tempoTimer <= 0f || (giocatore.id == 1 ? toccoRossoAttivo : toccoBluAttivo) == 0)
            {
                TerminaTimer(giocatore);
            }
        }
    }

    public Spada SpadaDi(GiocatoreSpade giocatore) => giocatore.id == 1 ? spadaRossa : spadaBlu;

    /// <summary>
    /// Spawns a new sword for the player and makes it the current one; the old sword object is left
    /// in the scene, as only SostituisciSpadaRotta destroys swords here. Red sits at local y -5 and
    /// blue at +5 in containerSpade.
    /// </summary>
    public void CreaSpada(GiocatoreSpade giocatore)
    {
        // A human's sword gets Spada.Inizializza, which caches its transform and makes it
        // interactable; the CPU branch skips that, and Spada.Update keeps a CPU sword
        // non-interactable anyway.
        if(!giocatore.isCpu)
        {
            if(giocatore.id == 1)
            {
                GameObject GSpada1 = Instantiate(prefabSpadaRossa, Vector3.zero, Quaternion.identity);
                GSpada1.transform.SetParent(containerSpade.transform);
                GSpada1.transform.localPosition = new Vector3(0f, -5f, 0f);

                Spada spada1 = GSpada1.transform.GetComponent<Spada>();
                spada1.Inizializza();
                spada1.controllerSpade = this;
                // Set right after Instantiate, before the sword's Start runs, where Colora reads
                // giocatore.id.
                spada1.giocatore = giocatore;

                spadaRossaObj = GSpada1;
                spadaRossa = spada1;
            }
            else
            {
                GameObject GSpada2 = Instantiate(prefabSpadaBlu, Vector3.zero, Quaternion.identity);
                GSpada2.transform.SetParent(containerSpade.transform);
                GSpada2.transform.localPosition = new Vector3(0f, 5f, 0f);

                Spada spada2 = GSpada2.transform.GetComponent<Spada>();
                spada2.Inizializza();
                spada2.controllerSpade = this;
                spada2.giocatore = giocatore;

                spadaBluObj = GSpada2;
                spadaBlu = spada2;
            }
        }
        else
        {
            scriptCPU.ResetSoglia();
            if(giocatore.id == 1)
            {
                GameObject GSpada1 = Instantiate(prefabSpadaRossa, Vector3.zero, Quaternion.identity);
                GSpada1.transform.SetParent(containerSpade.transform);
                GSpada1.transform.localPosition = new Vector3(0f, -5f, 0f);

                Spada spada1 = GSpada1.transform.GetComponent<Spada>();
                spada1.controllerSpade = this;
                spada1.giocatore = giocatore;
                spadaRossaObj = GSpada1;
                spadaRossa = spada1;
            }
            else
            {
                GameObject GSpada2 = Instantiate(prefabSpadaBlu, Vector3.zero, Quaternion.identity);
                GSpada2.transform.SetParent(containerSpade.transform);
                GSpada2.transform.localPosition = new Vector3(0f, 5f, 0f);

                Spada spada2 = GSpada2.transform.GetComponent<Spada>();
                spada2.controllerSpade = this;
                spada2.giocatore = giocatore;
                spadaBluObj = GSpada2;
                spadaBlu = spada2;
            }
        }
    }

    public void OnKeep(Tocco tocco)
    {
        if (tocco.isCpu)
        {
            // Avviso lo script della cpu che il tocco è stato premuto e quindi non deve lanciare la lama
            if (tocco.giocatore.id == 1)
            {
                scriptCPU.toccoRossoPremuto = true;
            }
            else
            {
                scriptCPU.toccoBluPremuto = true;
            }
        }
    }

    public void BersaglioColpito(GiocatoreSpade bersaglioColpito, Transform bersaglio)
    {
        bersaglio.GetComponent<SpostaSprite>().attraversato = true;
        // Pushes the target sideways away from the sword container and upward: e.g. target at x 2
        // with the container at (0, 0) gives force (500, 0..1000), the y part random.
        bersaglio.GetComponent<Rigidbody2D>().AddForce(new Vector2((bersaglio.transform.position.x - containerSpade.transform.position.x)*250, (containerSpade.transform.position.y + (Random.Range(0f, 2f) * 500f))));

        if(bersaglioColpito.id == 1)
        {
            StartCoroutine(spadaRossa.AnimationPunta(null));
        }
        else
        {
            StartCoroutine(spadaBlu.AnimationPunta(null));
        }

        if (bersaglio.GetComponent<SpostaSprite>().oggetto.tipo == Oggetto.Tipo.AiutoTimer && bersaglioColpito.timerAttivo)
        {
            // Faccio iniziare l'animazione di rottura se il giocatore colpito ha un timer attivo
            spriteTimer.transform.DOKill();
            // 2*slot - current x, the current position reflected across the player's slot: slot 3
            // and sprite at 1 give 5.
            float posizioneFinale = spriteTimer.transform.position.x+((posizioneInizialeTimerSprites - (bersaglioColpito.id-1)*offsetTimerSprites ) - spriteTimer.transform.position.x)*2;
            spriteTimer.transform.DOMoveX(posizioneFinale, 0.75f).SetEase(Ease.OutQuart);

            SpriteRenderer spriteRenderer = spriteTimer.GetComponent<SpriteRenderer>();
            // TerminaTimer runs only when the 0.75 s fade ends; the alpha is then set back to 1 at
            // once, so the sprite shows again at the next MostraTimer.
            iniziaAnimazione = spriteRenderer
                             .DOFade(0f, 0.75f)
                             .OnComplete(() =>
                             {
                                TerminaTimer(bersaglioColpito);
                                spriteTimer.GetComponent<Collider2D>().enabled = false;
                                spriteRenderer
                                .DOFade(1f, 0f);
                             });

            AudioSource source = spriteTimer.GetComponent<AudioSource>();
            source.clip = audioOggettoBonus;
            source.Play();
        }
        else if(bersaglio.GetComponent<SpostaSprite>().oggetto.tipo == Oggetto.Tipo.CambioTurno)
        {
            ScuotiCamera();
            if(bersaglioColpito.id == 1)
            {
                // Zeroing the counter gives this player two more throws; if a wait is running,
                // Update ends it on the next frame.
                toccoRossoAttivo = 0;
            }
            else
            {
                toccoBluAttivo = 0;
            }
        }
    }

    /// <summary>
    /// Killing running camera tweens and snapping to the rest position first keeps overlapping
    /// shakes from piling up offsets; strength 0.25 and vibrato 100, then another snap back when
    /// done.
    /// </summary>
    public void ScuotiCamera(float tempoTotale = 0.2f)
    {
        telecamera.transform.DOKill();
        telecamera.transform.DOMove(posizioneInizialeTelecamera, 0f);

        telecamera.transform
            .DOShakePosition(tempoTotale, 0.25f, 100)
            .OnComplete(
                () => telecamera.transform.DOMove(posizioneInizialeTelecamera, 0f)
            );
    }

    /// <summary>
    /// Counts a throw for each sword whose presa is set at that moment, capped at 2, the count at
    /// which ProssimaSpada starts a wait: 0 → 1 → 2 → 2.
    /// </summary>
    public void SpadaLanciata()
    {
        if(spadaRossa.presa)
        {
            toccoRossoAttivo++;
            if(toccoRossoAttivo > 2)
            {
                toccoRossoAttivo = 2;
            }
        }

        if(spadaBlu.presa)
        {
            toccoBluAttivo++;
            if(toccoBluAttivo > 2)
            {
                toccoBluAttivo = 2;
            }
        }
    }

    /// <summary>
    /// Switches the sword from being grabbed to cutting: its grab collider goes off, the blade
    /// collider on, and it is kept as the thrown red sword.
    /// </summary>
    public void LanciaSpadaRossa()
    {
       spadaRossa.GetComponent<Collider2D>().enabled = false;

       spadaRossa.colliderLama.enabled = true;

       spadaLanciataRossa = spadaRossa;
    }

    public void LanciaSpadaBlu()
    {
       spadaBlu.GetComponent<Collider2D>().enabled = false;

       spadaBlu.colliderLama.enabled = true;

       spadaLanciataBlu = spadaBlu;
    }

    /// <summary>
    /// After a throw the player gets the next sword at once, or, with two throws counted, after
    /// the wait of the timer.
    /// </summary>
    public void ProssimaSpada(GiocatoreSpade giocatore)
    {
        // E.g. with 1 throw counted the next sword appears at once; with 2 the wait of durataTimer
        // seconds starts and the sprite shows at the player's slot.
        if ((giocatore.id == 1 ? toccoRossoAttivo : toccoBluAttivo) < 2)
        {
            CreaSpada(giocatore);
            return;
        }
        giocatore.timerAttivo = true;
        giocatore.tempoTimer = durataTimer;
        MostraTimer(giocatore);
    }

    /// <summary>
    /// The timer sprite at the player's slot, posizioneInizialeTimerSprites - (id-1)*offsetTimerSprites.
    /// </summary>
    private void MostraTimer(GiocatoreSpade giocatore)
    {
        // Kills the sprite's transform tweens first, so a break animation still moving it does not
        // pull it off the slot just set. E.g. posizioneInizialeTimerSprites 4 and
        // offsetTimerSprites 8 put player 1 at x 4 and player 2 at x -4.
        spriteTimer.transform.DOKill();
        spriteTimer.SetActive(true);
        spriteTimer.GetComponent<Collider2D>().enabled = true;
        Vector3 posizione = spriteTimer.transform.position;
        posizione.x = posizioneInizialeTimerSprites - (giocatore.id - 1) * offsetTimerSprites;
        spriteTimer.transform.position = posizione;
    }

    /// <summary>
    /// The player's wait is over (its time ran out, or a bonus broke it): its throws count from
    /// zero again and it gets its next sword. The timer sprite goes to the other player's wait, if
    /// one is running, else away.
    /// </summary>
    public void TerminaTimer(GiocatoreSpade giocatore)
    {
        // The guard makes a second call a no-op, as the bonus fade and Update can both end the
        // same wait.
        if (!giocatore.timerAttivo)
            return;
        giocatore.timerAttivo = false;
        GiocatoreSpade altro = giocatore == giocatore1Script ? giocatore2Script : giocatore1Script;
        if (altro.timerAttivo)
            MostraTimer(altro);
        else
            spriteTimer.SetActive(false);

        if (giocatore.id == 1)
            toccoRossoAttivo = 0;
        else
            toccoBluAttivo = 0;
        // No sword is spawned once the game is won, nor while the player's current sword is not
        // marked lanciata.
        if (livelloFinito == null && SpadaDi(giocatore).lanciata)
            CreaSpada(giocatore);
    }

    /// <summary>
    /// A broken sword stays a second, its pieces flying, then goes and the pause that Rompi raised
    /// is lowered; a sword broken in its player's hand is replaced.
    /// </summary>
    public void SpadaRotta(Spada spada)
    {
        StartCoroutine(SostituisciSpadaRotta(spada));
    }

    private IEnumerator SostituisciSpadaRotta(Spada spada)
    {
        yield return new WaitForSeconds(1f);
        // Checked before Destroy: a replacement is made only if the broken sword is still the
        // player's current one and was not thrown, so if a newer sword already became current,
        // none is added.
        bool inMano = spada == SpadaDi(spada.giocatore) && !spada.lanciata;
        Destroy(spada.gameObject);
        SharedReferences.in_pausa = false;
        if (inMano && livelloFinito == null)
            CreaSpada(spada.giocatore);
    }
}
