using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// One obstacle object that shows a bus, car or truck by switching child objects on and off, and
/// keeps the matching speed in velocita.
/// </summary>
public class OstacoloTraffico : MonoBehaviour {
    public enum TipoOstacoloTraffico {
        Autobus,
        Macchina,
        Camion
    }

    [Header("Parametri")] public TipoOstacoloTraffico tipoOstacolo;
    [ReadOnly, Range(0, 2)] public float velocita; //in multipli della velocità della strada
    public float delay;
    [Range(0, 2)] public float velocitaAutobus;
    [Range(0, 2)] public float velocitaMacchina;
    [Range(0, 2)] public float velocitaCamion;

    [Header("Componenti")] public GameObject
        oggettoAutobus; //gameobject dell'autobus da attivare e muovere e fare passare di qua

    public GameObject oggettoMacchina;
    public GameObject oggettoCamion;
    public SpriteRenderer meshMacchina; //solo per prendere il bounds
    public SpriteRenderer meshCamion; //solo per prendere il bounds
    public Color[] coloriRandom; //elenco dei colori

    
    [ReadOnly] public bool attivo; //uscito sulla strada
    [Header("Traffico")] public ControllerTraffico controller;

    /// <summary>
    /// Its speed as a multiple of the road's; nought while it waits above the road to come out.
    /// </summary>
    public float velocitaOggetto => attivo ? velocita : 0f;
    
    IEnumerator Start() {
        // Forces every colour opaque, so a palette entry saved with zero alpha would not give an
        // invisible car or truck.
        for (var i = 0; i < coloriRandom.Length; i++) {
            coloriRandom[i].a = 1f;
        }

        // With a zero delay the obstacle is generated in the same frame Start runs, with no wait.
        if (delay != 0) yield return new WaitForSeconds(delay);

        GeneraOstacolo();
    }

    /// <summary>A lane at random.</summary>
    public void fissaCorsia() {
        PrendiCorsia(Random.value < 0.5f ? controller.posizioneCorsiaDestra : controller.posizioneCorsiaSinistra);
    }

    /// <summary>Down the middle of that lane.</summary>
    public void PrendiCorsia(Transform corsia) {
        transform.position = new Vector3(corsia.position.x, transform.position.y, transform.position.z);
    }

    /// <summary>
    /// Back above the top of the road, where it waits its delay, then comes out as a bus, car or
    /// truck picked at random.
    /// </summary>
    public void Reset() {
        StopAllCoroutines();
        attivo = false;
        transform.localPosition = new Vector3(transform.localPosition.x, controller.sogliaResetOstacoli, transform.localPosition.z);
        StartCoroutine(EsciCoroutine());
    }

    IEnumerator EsciCoroutine() {
        if (delay != 0) yield return new WaitForSeconds(delay);

        tipoOstacolo = (TipoOstacoloTraffico)Random.Range(0, 3);
        GeneraOstacolo();
        attivo = true;
    }

    public void GeneraOstacolo() {
        //creo il nuovo trafficante
        Inizializza(tipoOstacolo);
    }

    /// <summary>
    /// All three objects are switched off first, so calling this again to change type never leaves
    /// two vehicles visible.
    /// </summary>
    public void Inizializza(TipoOstacoloTraffico tipoOstacolo) {
        this.tipoOstacolo = tipoOstacolo;

        //disabilito gli oggetti
        oggettoAutobus.SetActive(false);
        oggettoMacchina.SetActive(false);
        oggettoCamion.SetActive(false);

        //vedo di quale oggetto ostacolo si tratta
        switch (tipoOstacolo) {
            //autobus
            case TipoOstacoloTraffico.Autobus:
                oggettoAutobus.SetActive(true);
                velocita = velocitaAutobus;
                break;

            //macchina
            case TipoOstacoloTraffico.Macchina:
                oggettoMacchina.SetActive(true);
                velocita = velocitaMacchina;
                // Random.Range with int arguments excludes the upper bound, so any palette index
                // can come out; an empty coloriRandom throws here.
                meshMacchina.color = coloriRandom[Random.Range(0, coloriRandom.Length)];
                break;

            //camion
            case TipoOstacoloTraffico.Camion:
                oggettoCamion.SetActive(true);
                velocita = velocitaCamion;
                // The bus gets no colour; only car and truck are tinted.
                meshCamion.color = coloriRandom[Random.Range(0, coloriRandom.Length)];
                break;
        }
    }
}
