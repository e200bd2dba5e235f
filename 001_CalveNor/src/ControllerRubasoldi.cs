/*
 * Runs the coin-grabbing level: it keeps coins coming, tracks human and CPU touches with the
 * object each grapple drags, and awards points. Update starts a spawn whenever moneteInGioco is at
 * or below sogliaSpawn and none is running; a spawn plays particellaSpawn, waits its duration,
 * then drops a coin at a random x between the two side markers at the controller's height. The
 * difficulty picks the CPU's grapple limit and reaction window. PrendiRampini must run before the
 * TrovaRampinoConToccoAssociato lookups, which search the array it fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Priterix.Hawk;

using System;
using UnityEngine.SceneManagement;

public class ControllerRubasoldi : ControllerLivello
{
    [Header("Rampini")] public int rampiniMassimiEasyModeCPU = 15;
    public int rampiniMassimiMediumModeCPU = 10;
    public int rampiniMassimiHardModeCPU = 6;
    [Space] public Vector2 intervalloTempoReazioneEasyCPU = new Vector2();
    public Vector2 intervalloTempoReazioneMediumCPU = new Vector2();
    public Vector2 intervalloTempoReazioneHardCPU = new Vector2();

    [Space] public Camera telecamera;

    public List<Tocco> listaTocchiPresenti;
    public List<Trascinabile.ToccoCPU> listaTocchiCPUPresenti = new List<Trascinabile.ToccoCPU>();
    /// <summary>
    /// Serializable so that listaTocchi shows in the inspector; it pairs a touch with the object
    /// its grapple drags.
    /// </summary>
    [Serializable]
    public class CoppiaToccoOggetto {
        public Tocco tocco;
        public GameObject oggetto;
    }
    public List<CoppiaToccoOggetto> listaTocchi;
    public PoolSystem poolRampini;
    public PoolSystem poolBanconote;
    public PoolSystem poolMonete;
    public GameObject prefabMoneta;
    public GameObject prefabBanconota;
    public Transform latoDestro;
    public Transform latoSinistro;
    public ParticleSystem particellaSpawn;
    public float sogliaSpawn;
    public int moneteInGioco;
    public Cassaforte cassaforteRossa;
    public Cassaforte cassaforteBlu;
    public Transform containerSoldi;

    [Header("Giocatori")] public GiocatoreRubasoldi giocatore;
    public GiocatoreRubasoldi[] giocatores;
    [Tooltip("La valuta dei soldi di questo livello")] public Nazioni nazioni;
    public float[] SecondiMossa;

    int difficolta => (int)impostazioneDifficolta;
    ControllerRubasoldi levelManager => this;

    RampinoRubasoldi[] rampini;
    bool isSpawning;
    float timerSpawn;
    [SerializeField][ButtonInspector] private bool inspector_bottone_16;

    /// <summary>
    /// Difficulty 0 gives the Easy value, 1 gives Medium, and any other value gives Hard;
    /// PrendiIntervalloTempoReazioneCPU maps the same way.
    /// </summary>
    public int PrendiRampiniMassimiCPU() {
        switch (difficolta) {
            case 0:
                return rampiniMassimiEasyModeCPU;
            case 1:
                return rampiniMassimiMediumModeCPU;
            default:
                return rampiniMassimiHardModeCPU;
        }
    }

    public Vector2 PrendiIntervalloTempoReazioneCPU() {
        switch(difficolta) {
            case 0:
                return intervalloTempoReazioneEasyCPU;
            case 1:
                return intervalloTempoReazioneMediumCPU;
            default:
                return intervalloTempoReazioneHardCPU;
        }
    }

    public void PrendiRampini() {
        rampini = FindObjectsOfType<RampinoRubasoldi>();
    }

    /// <summary>
    /// Records a human touch twice, once on its own and once paired with its grapple's trasc
    /// object; RimuoviTocco(Tocco) takes it out of both lists.
    /// </summary>
    public void AggiungiTocco(Tocco tocco) {
        listaTocchiPresenti.Add(tocco);
        CoppiaToccoOggetto coppia = new CoppiaToccoOggetto();
        coppia.oggetto = tocco.rampino.trasc.gameObject;
        coppia.tocco = tocco;
        listaTocchi.Add(coppia);
    }

    /// <summary>
    /// listaTocchi stores the Tocco returned by PrendiToccoEquivalente, so the CPU overload of
    /// RimuoviTocco matches pairs through that same call.
    /// </summary>
    public void AggiungiTocco(Trascinabile.ToccoCPU tocco) {
        listaTocchiCPUPresenti.Add(tocco);
        CoppiaToccoOggetto coppia = new CoppiaToccoOggetto();
        coppia.oggetto = tocco.rampino.trasc.gameObject;
        coppia.tocco = tocco.PrendiToccoEquivalente();
        listaTocchi.Add(coppia);
    }

    /// <summary>
    /// isSpawning stays true through the coroutine's wait, so only one spawn runs at a time instead
    /// of one starting every frame.
    /// </summary>
    public void Update() {
        if (isSpawning == false && moneteInGioco <= sogliaSpawn)
            StartCoroutine(SpawnaOggettoCoroutine());
    }

    /// <summary>
    /// Gated on the spawn particle not playing, not on isSpawning.
    /// </summary>
    public void SpawnaOggetto() {
        if (particellaSpawn.isPlaying == false)
            StartCoroutine(SpawnaOggettoCoroutine());
    }

    public IEnumerator SpawnaOggettoCoroutine() {

        isSpawning = true;
        particellaSpawn.Play();
        yield return new WaitForSeconds(particellaSpawn.main.duration);

        PoolSystem poolOggetti;

        poolOggetti = poolMonete;

        // With fewer than 30 pooled objects, a new coin is made under the pool and kept inactive
        // until placed; from 30 on, the first one in the list is reused.
        List<GameObject> oggettiPresenti = poolOggetti.PrendiParticelle();
        GameObject spawnato;
        if (oggettiPresenti.Count < 30) {
            spawnato = Instantiate(prefabMoneta);
            spawnato.transform.parent = poolOggetti.transform;
            spawnato.SetActive(false);
        } else
            spawnato = oggettiPresenti[0];

        // For example, markers at x -4 and 4 with the controller at y 6 place the coin between
        // (-4, 6) and (4, 6).
        float right = UnityEngine.Random.Range(latoSinistro.position.x, latoDestro.position.x);
        spawnato.transform.position = new Vector2(right, transform.position.y);
        spawnato.SetActive(true);

        oggettiPresenti.Add(spawnato);
        // This is the count Update compares with sogliaSpawn.
        moneteInGioco += 1;

        isSpawning = false;
    }

    /// <summary>
    /// Drops the touch from both lists by reference, then gives its grapple back to poolRampini.
    /// </summary>
    public void RimuoviTocco(Tocco tocco) {
        for (int i = 0; i < listaTocchiPresenti.Count; i++) {
            if (tocco == listaTocchiPresenti[i])
                listaTocchiPresenti.RemoveAt(i);
        }
        for (int i = 0; i < listaTocchi.Count; i++) {
            if (tocco == listaTocchi[i].tocco)
                listaTocchi.RemoveAt(i);
        }
        poolRampini.SpegneUnaParticella(tocco.rampino.gameObject);
    }

    public void RimuoviTocco(Trascinabile.ToccoCPU tocco) {
        for (int i = 0; i < listaTocchiCPUPresenti.Count; i++) {
            if (tocco == listaTocchiCPUPresenti[i])
                listaTocchiCPUPresenti.RemoveAt(i);
        }
        for (int i = 0; i < listaTocchi.Count; i++) {
            if (tocco.PrendiToccoEquivalente() == listaTocchi[i].tocco)
                listaTocchi.RemoveAt(i);
        }
        poolRampini.SpegneUnaParticella(tocco.rampino.gameObject);
    }

    /// <summary>
    /// Linear search; rampini must already be filled by PrendiRampini, and null comes back when no
    /// grapple holds this touch.
    /// </summary>
    public RampinoRubasoldi TrovaRampinoConToccoAssociato(Tocco tocco) {
        foreach (RampinoRubasoldi rampino in rampini) {
            if (rampino.toccoAssociato == tocco)
                return rampino;
        }
        return null;
    }
    public RampinoRubasoldi TrovaRampinoConToccoAssociato(Trascinabile.ToccoCPU tocco) {
        foreach (RampinoRubasoldi rampino in rampini) {
            if (rampino.toccoCPUAssociato == tocco)
                return rampino;
        }
        return null;
    }

    /// <summary>
    /// In build scene 6 the player first gets RecuperaAzioneDaCatmmod(7) with SecondiMossa[punti -
    /// 1], so punti must be from 1 to SecondiMossa.Length there; scene 11 passes 8 and 6.
    /// </summary>
    public void Punto(GiocatoreRubasoldi giocatore, int punti) {
        if (SceneManager.GetActiveScene().buildIndex == 6)
            giocatore.RecuperaAzioneDaCatmmod(7, SecondiMossa[punti-1]);
        else if (SceneManager.GetActiveScene().buildIndex == 11)
            giocatore.RecuperaAzioneDaCatmmod(8, 6);
        if (giocatore == this.giocatore) {
            // For the local player, a PanelCoins.Increase result above 5 shakes the camera by a
            // quarter of it (8 gives 2); the other player's gain uses the overload with the extra
            // flag.
            float grandezza = PanelCoins.Increase((int)levelManager.nazioni, punti);
            if (grandezza > 5f)
                CinemachineShake.Shake(0.1f, grandezza * 0.25f);
        }
        else
            PanelCoins.Increase(0, (int)levelManager.nazioni, punti, true);
        // The coin count for the level's currency and the player's score both rise by punti.
        giocatore.monete[(int)nazioni] += punti;
        AumentaPunteggioGiocatore(giocatore.giocatore, punti);
    }

    /// <summary>
    /// Every CPU grab scores for giocatores[1], at the coin's Moneta value.
    /// </summary>
    public void PrendiCPU(Trascinabile moneta) {
        Punto(giocatores[1], moneta.GetComponent<Moneta>().valore);
    }
}
