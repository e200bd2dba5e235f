/*
 * Moves an object by small random offsets, scaled by an intensity worked out afresh every frame,
 * and sets colour and alpha on groups of child sprites. A shake intensity comes from a constant,
 * from the first active touching volume in a list, or from neither, and then every running
 * one-shot pulse adds its amount. The target is the RectTransform anchored position for UI
 * objects, otherwise the local position. Volumes reach the list by a scene search, by observer
 * events or by hand.
 */
using BrewedInk.Utils;
using Game.Security;
using System;
using UnityEngine;

[Serializable]
public class OneShotShake
{
    public void Update()
    {
        // Example: with timeScale 2, tempo 1 and 60 fps, each frame adds about 0.033 and the pulse
        // ends after about 0.5 seconds of real time.
        timerLifeTime += Time.deltaTime * timeScale;
        terminato = timerLifeTime >= tempo;
        // When tempo is zero or less, terminato is already true on the first call, so the curve is
        // never sampled and the intensity is 0. Otherwise the curve gets the elapsed fraction of
        // tempo, so a curve from 1 to 0 fades the pulse out.
        intensitaCorrente = terminato ? 0f : intensita * curva.Evaluate(timerLifeTime / tempo);
    }
    public float GetIntensitaCorrente()
    {
        return intensitaCorrente;
    }
    public float GetLifeTime()
    {
        return timerLifeTime;
    }
    public bool IsTerminato()
    {
        return terminato;
    }
    public float intensita;
    /// <summary>
    /// The lifetime in timer units; the pulse ends once timerLifeTime reaches it.
    /// </summary>
    public float tempo;
    public AnimationCurve curva;
    /// <summary>How fast the shake plays: 2 is over in half its time.</summary>
    public float timeScale = 1f;
    private float intensitaCorrente;
    private float timerLifeTime;
    private bool terminato;
}
public class Shaker : MonoBehaviour
{
    public enum TipoRicercaVolumi
    {
        Manuale = 0,
        Continua = 1,
        Observer = 2,
    }
    private bool IsRicercaManuale()
    {
        return metodoRicercaVolumi == TipoRicercaVolumi.Manuale;
    }
    private bool IsRicercaContinua()
    {
        return metodoRicercaVolumi == TipoRicercaVolumi.Continua;
    }
    private bool IsRicercaObserver()
    {
        return metodoRicercaVolumi == TipoRicercaVolumi.Observer;
    }
    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        isUI = rectTransform != null;
        // The resting position is read only once, here. Every later write puts the object back on
        // this point or offsets from it, so moves made by other code are overwritten while the
        // shaker works.
        posizioneLocalIniziale = isUI ? (Vector3)rectTransform.anchoredPosition : transform.localPosition;
        if (usaVolumi && IsRicercaObserver())
        {
            // The event payload is cast to VolumeShaker, so only volumes may be sent on these two
            // events.
            EventiObserver.AddListener((int)EventiObserver.TipoEventi.ShakerVolume_RegisterCoda, volume => RegistraVolume((VolumeShaker)volume));
            EventiObserver.AddListener((int)EventiObserver.TipoEventi.ShakerVolume_UnregisterCoda, volume => UnregistraVolume((VolumeShaker)volume));
        }
    }
    private void OnEnable()
    {
        if (usaVolumi && cercaVolumiOnEnable)
        {
            CercaVolumi();
        }
    }
    /// <summary>
    /// The intensity is the constant one, or the first active volume touched, plus every one-shot
    /// running; while attivo the position moves towards a random point scaled by it, and it goes
    /// back to where it started once the intensity is zero or the shaker is switched off.
    /// </summary>
    private void LateUpdate()
    {
        // The timer adds up time and is reset on each search. With a frequency of 0.5 at 60 fps, a
        // search runs about every 30 frames; with 0, it runs every frame.
        if (usaVolumi && IsRicercaContinua() && (timerAggiornamentoRicercaVolumi += Time.deltaTime) >= frequenzaAggiornamentoRicercaVolumi)
        {
            timerAggiornamentoRicercaVolumi = 0f;
            CercaVolumi();
        }
        // A touching volume replaces this value rather than adding to it. One-shots are added on
        // top of either.
        intensita = usaCostante ? intensitaCostante : 0f;
        if (usaVolumi)
        {
            // Find takes the first match in list order, so the order of listaVolumi decides which
            // of two overlapping volumes wins. Activity and distance are checked again each frame,
            // because the list may still hold volumes that are off or out of reach.
            VolumeShaker volume = listaVolumi.Find(v => v.attivo && Vector3.Distance(v.transform.position, transform.position) <= v.raggio);
            if (volume != null)
            {
                // At the centre the falloff curve is sampled at 1, and at the edge at 0. Example:
                // with raggio 4 at distance 1, it is sampled at 0.75 and scaled by
                // intensitaAlCentro.
                intensita = volume.intensitaAlCentro * volume.curvaFalloff.Evaluate(1f - Vector3.Distance(volume.transform.position, transform.position) / volume.raggio);
            }
        }
        // The loop runs over a copy because RimuoviOneShot removes items from listaOneShot, and
        // changing a List while running foreach over it throws.
        foreach (OneShotShake oneShot in listaOneShot.ToArray())
        {
            oneShot.Update();
            // A pulse that ends this frame adds nothing and is dropped.
            if (oneShot.IsTerminato()) RimuoviOneShot(oneShot);
            else intensita += oneShot.GetIntensitaCorrente();
        }
        if (attivo)
        {
            timer += Time.deltaTime;
            if (timer >= tempoMovimento)
            {
                timer = 0f;
                // The old target becomes the new start, so each move goes on from where the last
                // one aimed. With tempoMovimento 0 this runs every frame and parametro is 1, so
                // the object jumps straight to a new point.
                GeneraPosizioneRandom();
            }
            parametro = tempoMovimento > 0f ? curvaMovimento.Evaluate(timer / tempoMovimento) : 1f;
        }
        else if (!wasAttivo)
        {
            // While off for two frames in a row the position is left alone. The one frame right
            // after switching off still runs below and puts the object back at rest.
            return;
        }
        wasAttivo = attivo;
        // insideUnitSphere gives each component between -1 and 1, so with modificatoreIntensita
        // (1,0,0) and intensity 2 the x offset lies between -2 and 2 and y and z stay at rest.
        Vector3 posizione = posizioneLocalIniziale + (attivo ? Vector3.Lerp(posizioneRandomPrecedente, posizioneRandom, parametro) * intensita : Vector3.zero);
        if (isUI) rectTransform.anchoredPosition = posizione;
        else transform.localPosition = posizione;
    }
    public void Attiva()
    {
        attivo = true;
    }
    public void Disattiva()
    {
        attivo = false;
    }
    private void GeneraPosizioneRandom()
    {
        posizioneRandomPrecedente = posizioneRandom;
        posizioneRandom = Vector3.Scale(UnityEngine.Random.insideUnitSphere, modificatoreIntensita);
    }
    /// <summary>
    /// Takes the volumes in the scene that this shaker touches, active ones or, with
    /// prendiAncheVolumiInattivi, any.
    /// </summary>
    public void CercaVolumi()
    {
        // This builds a new list and drops any volumes that were registered or set by hand. It
        // keeps only those within their own raggio at the moment of the call.
        listaVolumi = new System.Collections.Generic.List<VolumeShaker>(FindObjectsOfType<VolumeShaker>()).FindAll(v => (v.attivo || prendiAncheVolumiInattivi) && Vector3.Distance(v.transform.position, transform.position) <= v.raggio);
    }
    public void RegistraVolume(VolumeShaker volume)
    {
        // The Contains check stops a volume from going into the list twice when the same event
        // arrives more than once.
        if (!listaVolumi.Contains(volume)) listaVolumi.Add(volume);
    }
    public void UnregistraVolume(VolumeShaker volume)
    {
        listaVolumi.Remove(volume);
    }
    private void OneShotInspector()
    {
    }
    public void OneShot(OneShotShake oneShot)
    {
        OneShot(oneShot.intensita, oneShot.tempo, oneShot.curva);
    }
    public void OneShot(float intensita = 0.5f, float tempo = 0.15f, AnimationCurve curva = null)
    {
        // The default curve goes linearly from 1 to 0. With the defaults 0.5 and 0.15, the pulse
        // adds 0.25 at 0.075 seconds.
        AggiungiOneShot(new OneShotShake { intensita = intensita, tempo = tempo, curva = curva ?? AnimationCurve.Linear(0f, 1f, 1f, 0f) });
    }
    /// <summary>A one-shot of that intensity, with the defaults; it stays in tween, to be played faster or slower.</summary>
    public void Shake(float intensita)
    {
        OneShot(intensita);
        // AggiungiOneShot appends, so the last element is the pulse that OneShot has just created.
        tween = listaOneShot[listaOneShot.Count - 1];
    }
    private void AggiungiOneShot(OneShotShake oneShot)
    {
        listaOneShot.Add(oneShot);
    }
    private void RimuoviOneShot(OneShotShake oneShot)
    {
        listaOneShot.Remove(oneShot);
    }
    private void OnValidate()
    {
    }
    private void Reset()
    {
    }
    [SerializeField]
    private bool attivo;
    [ReadOnly]
    [RangeStackable(0, 0, 64, 0)]
    public float intensita;
    [Header("Movimento Base")]
    [Tooltip("Scala con l'intensita' di shake, 0 -> 1, 0.5 -> mezza intensita', 1 -> intensita' massima")]
    public Vector3 modificatoreIntensita;
    [Tooltip("Tempo di durata del singolo movimento di shake. Se è 0, verrà aggiornata la posizione ad ogni frame (e potrebbe sfarfallare)")]
    public float tempoMovimento;
    [Tooltip("Scala con l'assimetria di movimento nell'intervallo")]
    public AnimationCurve curvaMovimento;
    [SerializeField]
    [LineHorizontalStackable(0, 0, 0, 0, 0, 16, 0, 0)]
    private bool inspector_lineaOrizzontale_18;
    [Tooltip("La posizione non è mossa in un intervallo casuale, \nma ci si sposta solo lungo una retta")]
    [Header("Shake Continuo")]
    public bool usaCostante;
    [EnableIf(0, "usaCostante", true, 0)]
    [RangeStackable(0.01f, 2, 64, 0)]
    public float intensitaCostante;
    [SerializeField]
    [LineHorizontalStackable(0, 0, 0, 0, 0, 16, 0, 0)]
    private bool inspector_lineaOrizzontale_12;
    [Tooltip("Se attivo, l'intensita di shake verra' impostata dagli Shaker Volume presenti in scena")]
    [Header("Volumi")]
    public bool usaVolumi;
    [Tooltip("Verifica se si sta toccando uno Shaker Volume anche se quest'ultimo al momento non influisce sull'intensita (per esempio, se si ha peso 0 e priorita' bassa)")]
    [EnableIf(0, "usaVolumi", true, 0)]
    public bool prendiAncheVolumiInattivi;
    [EnableIf(0, "usaVolumi", true, 0)]
    [Tooltip("Ricerca automatica durante il gioco, alla creazione dello Shaker e dei VolumeShaker")]
    public bool cercaVolumiOnEnable;
    [EnableIf(0, "usaVolumi", true, 0)]
    [Tooltip("Riferimento da impostare manualmente, riceve update solo su richiesta e alla creazione. \nL'ordine dello Shaker Volume determina quali volumi prendere in caso di sovrapposizione. \nObserver: controlla se Shaker Volume si attivano/disattivano e chiama CercaVolumi solo se serve")]
    public TipoRicercaVolumi metodoRicercaVolumi;
    [SerializeField]
    [EnableIf(0, "inspector_header_132", true, 0)]
    [HeaderStackable("Manuale", 0, 0, 0, 0, 0, 0)]
    private bool inspector_header_132;
    [SerializeField]
    [EnableIf(0, "inspector_header_133", true, 0)]
    [HeaderStackable("Continua", 0, 0, 0, 0, 0, 0)]
    private bool inspector_header_133;
    [SerializeField]
    [EnableIf(0, "inspector_header_134", true, 0)]
    [HeaderStackable("Observer", 0, 0, 0, 0, 0, 0)]
    private bool inspector_header_134;
    [SerializeField]
    [EnableIf(0, "inspector_bottone_46", true, 0)]
    [ButtonInspector("CercaVolumi")]
    private bool inspector_bottone_46;
    [EnableIf(0, "usaVolumi", true, 0)]
    [Tooltip("Se zero, la ricerca continua verra' fatta ad ogni frame")]
    public float frequenzaAggiornamentoRicercaVolumi;
    [EnableIf(0, "usaVolumi", true, 0)]
    [Reordable]
    public System.Collections.Generic.List<VolumeShaker> listaVolumi;
    [SerializeField]
    [LineHorizontalStackable(0, 0, 0, 0, 0, 40, 0, 0)]
    private bool inspector_lineaOrizzontale_10;
    [SerializeField]
    [ButtonInspector("OneShotInspector")]
    [Header("OneShot")]
    private bool inspector_bottone_74;
    [SerializeField]
    [Tooltip("Dati zero, viene creato a partire dai valori di intensita, tempo, curva. \nDati almeno intensita e tempo, viene usato l'asset OneShotShake corrente")]
    public OneShotShake oneShotTest;
    /// <summary>
    /// Holds one-shots until they end; LateUpdate moves each one forward and removes it.
    /// </summary>
    public System.Collections.Generic.List<OneShotShake> listaOneShot;
    [ReadOnly]
    public OneShotShake tween;
    private float timerAggiornamentoRicercaVolumi;
    private Vector3 posizioneRandomPrecedente;
    private Vector3 posizioneRandom;
    private float timer;
    private float parametro;
    /// <summary>
    /// Tells whether last frame was active, so the resting position is written only once after
    /// switching off.
    /// </summary>
    private bool wasAttivo;
    private Vector3 posizioneLocalIniziale;
    private bool isUI;
    private RectTransform rectTransform;
}
/// <summary>
/// A singleton holding one SystemLanguage value.
/// </summary>
public class SimulaLinguaggio : Singleton<SimulaLinguaggio>
{
    private void Reset()
    {
    }
    public SystemLanguage lingua;
}
[ExecuteInEditMode]
public class SpriteGroup : MonoBehaviour
{
    public void PrendiChildren()
    {
        // The true argument also takes inactive children, and the result includes this object's
        // own SpriteRenderer if it has one.
        listaSpriteRenderer = GetComponentsInChildren<SpriteRenderer>(true);
    }
    public void ImpostaValoriIniziali()
    {
        // The colours are stored in the same order as listaSpriteRenderer, and
        // ReimpostaValoriIniziali pairs them by index. Call this after PrendiChildren, and again
        // whenever the children are collected anew, so both arrays have the same length and order.
        coloriIniziali = Array.ConvertAll(listaSpriteRenderer, spriteRenderer => spriteRenderer.color);
    }
    public void ReimpostaValoriIniziali()
    {
        for (int i = 0; i < listaSpriteRenderer.Length; i++) listaSpriteRenderer[i].color = coloriIniziali[i];
    }
    public void SetAlfa(float alfa)
    {
        this.alfa = alfa;
        // Each renderer keeps its own RGB; only alpha is replaced.
        foreach (SpriteRenderer spriteRenderer in listaSpriteRenderer) spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alfa);
    }
    public void SetColore(Color colore)
    {
        this.colore = colore;
        // Every renderer gets the same full colour, its alpha included, so any earlier SetAlfa is
        // overwritten.
        foreach (SpriteRenderer spriteRenderer in listaSpriteRenderer) spriteRenderer.color = colore;
    }
    private void SetAlfaEditor()
    {
    }
    private void SetColoreEditor()
    {
    }
    private void Reset()
    {
    }
    [RangeStackable(0, 1, 64, 0)]
    [OnValueChanged("SetAlfaEditor")]
    public float alfa;
    [OnValueChanged("SetColoreEditor")]
    public Color colore;
    [ReadOnly]
    public SpriteRenderer[] listaSpriteRenderer;
    [ReadOnly]
    public Color[] coloriIniziali;
    [SerializeField]
    [ButtonInspector("PrendiChildren")]
    private bool inspector_bottone_19;
    [SerializeField]
    [ButtonInspector("ImpostaValoriIniziali")]
    private bool inspector_bottone_191;
    [SerializeField]
    [ButtonInspector("ReimpostaValoriIniziali")]
    private bool inspector_bottone_192;
}
