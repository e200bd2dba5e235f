/*
 * Turns pointer input into button behaviour for a Unity UI object: presses, taps, long presses,
 * cancels and releases. Each of these animates a list of elements, can play a sound and fires a
 * matching callback event. Input arrives either through the EventSystem handlers or through the
 * Tocco overloads, and both funnel into parameterless methods that share the press state in
 * premuto, timerPremuto and the has* flags. Update times how long the press is held and raises the
 * long press once per press. Awake must run before any animation, because it records each
 * element's rest values, and the release, cancel and activate animations return to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The drag interfaces make the EventSystem report drags to this object; those drags drive
/// hasDragged and, inside a scroll view, cancel the press.
/// </summary>
public class Bottone : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerExitHandler
{
    [OnValueChanged("ToggleBottone")]
    [SerializeField]
    private bool attivo;
    [SerializeField]
    private Touchable touchable;
    [SerializeField]
    [ButtonInspector]
    [EnableIf]
    private bool inspector_bottone_280;
    [SerializeField]
    [ButtonInspector]
    [EnableIf]
    private bool inspector_bottone_281;
    [SerializeField]
    [Tooltip("If == false, the touch won't track the finger, and it's intended to be used with just click and not hold the mouse button")]
    private bool interactable;
    [Tooltip("Enable debug logging)")]
    public bool debug;
    [SerializeField]
    [SpaceStackable]
    private bool inspector_spaceAttribute_266;
    [ToggleSinistra]
    public bool SUONO;
    [Colorato]
    [EnableIf]
    public Suono suono;
    [SerializeField]
    [SpaceStackable]
    private bool inspector_spaceAttribute_261;
    [EnableIf]
    [Tooltip("Set the time (sec) of a longPress")]
    public float sogliaLongPress;
    /// <summary>
    /// Its events are invoked directly, so a null callback or event field throws at the first
    /// invocation that reaches it.
    /// </summary>
    public Callback callback;
    [SerializeField]
    [SpaceStackable]
    private bool inspector_spaceAttribute_2636;
    [Colorato]
    [Reordable]
    public List<Elemento> elementi;
    [SerializeField]
    [ButtonInspector]
    private bool inspector_bottone_196;
    /// <summary>
    /// True from an accepted pointer down until release, cancel, Disattiva or OnDisable; Update and
    /// OnPointerUp act only while it is set.
    /// </summary>
    private bool premuto;
    private float timerPremuto;
    /// <summary>
    /// This flag and the next one, hasDragged and hasCanceled are cleared together on pointer down;
    /// any of them still set at release suppresses the tap.
    /// </summary>
    private bool hasLongPressed;
    private bool hasExit;
    /// <summary>
    /// Found once in Awake, so moving the button into or out of a scroll view later does not change
    /// how drags are handled.
    /// </summary>
    private ScrollRect scrollRect;
    private bool isInsideScrollRect;
    private bool hasDragged;
    private bool hasCanceled;
    /// <summary>
    /// Set by OnApplicationQuit, which Unity calls before the OnDisable that runs during shutdown,
    /// so OnDisable can skip its reset then.
    /// </summary>
    private bool isApplicationQuitting;

    /// <summary>
    /// The animation running on each element, so a new one takes its place.
    /// </summary>
    private readonly Dictionary<Elemento, Coroutine> animazioniInCorso = new Dictionary<Elemento, Coroutine>();

    public bool IsAttivo()
    {
        return attivo;
    }

    private bool HasTouchable()
    {
        return touchable != null;
    }

    public bool IsInteractable()
    {
        return interactable;
    }

    private bool HasLongPress()
    {
        return sogliaLongPress > 0;
    }

    public bool HasDragged()
    {
        return hasDragged;
    }

    /// <summary>
    /// Destroys the component, not just the link; Destroy takes effect at the end of the frame,
    /// while the field is cleared at once.
    /// </summary>
    public void RimuoviTouchable()
    {
        if (HasTouchable())
            Destroy(touchable);
        touchable = null;
    }

    public void SetTouchable(Touchable touchable)
    {
        this.touchable = touchable;
    }

    /// <summary>
    /// Takes the object's Touchable, adding one when there is none.
    /// </summary>
    public void ImpostaTouchable()
    {
        // Reuses a Touchable already on this object, so repeated calls do not add further
        // components.
        touchable = GetComponent<Touchable>();
        if (touchable == null)
            touchable = gameObject.AddComponent<Touchable>();
    }

    private void Awake()
    {
        // The true argument also finds an inactive ScrollRect; the search covers this object and
        // its parents.
        scrollRect = GetComponentInParent<ScrollRect>(true);
        isInsideScrollRect = scrollRect != null;
        // Rest values are read here, before Start's first Anima moves anything, because the
        // release, cancel and activate targets are these values.
        SalvaValoriIniziali();
    }

    private void Start()
    {
        // Instant, so the button shows its state from the first frame, using the rest values
        // captured in Awake.
        Anima(attivo ? TipoAnimazione.Attiva : TipoAnimazione.Disattiva, true);
    }

    private void AggiungiElemento()
    {
        // Used by Reset to give a new component one element that animates its own object.
        AggiungiElementoRuntime(new Elemento { gameObject = gameObject });
    }

    public void AggiungiElementoRuntime(Elemento elemento)
    {
        // The Graphic and rest values are read now, so an element added at runtime rests wherever
        // its object is at this moment.
        elemento.AggiornaGraphicElemento();
        elemento.PrendiValoriIniziali(attivo);
        elementi.Add(elemento);
    }

    /// <summary>
    /// Both the EventSystem overloads and the Tocco overloads ignore their argument and run the
    /// same parameterless logic, so the two input paths share one press state.
    /// </summary>
    public void OnPointerDown(PointerEventData pointer)
    {
        OnPointerDown();
    }

    public void OnPointerUp(PointerEventData pointer)
    {
        OnPointerUp();
    }

    public void OnBeginDrag(PointerEventData pointer)
    {
        OnBeginDrag();
    }

    public void OnDrag(PointerEventData pointer)
    {
        OnDrag();
    }

    public void OnEndDrag(PointerEventData pointer)
    {
        OnEndDrag();
    }

    public void OnPointerExit(PointerEventData pointer)
    {
        OnPointerExit();
    }

    public void OnPointerDown(Tocco tocco)
    {
        OnPointerDown();
    }

    public void OnPointerUp(Tocco tocco)
    {
        OnPointerUp();
    }

    public void OnBeginDrag(Tocco tocco)
    {
        OnBeginDrag();
    }

    public void OnDrag(Tocco tocco)
    {
        OnDrag();
    }

    public void OnEndDrag(Tocco tocco)
    {
        OnEndDrag();
    }

    public void OnPointerExit(Tocco tocco)
    {
        OnPointerExit();
    }

    public void OnPointerDown()
    {
        if (!attivo)
            return;
        // A new press clears what the previous one left behind, so a tap can follow an earlier
        // cancelled or long press.
        premuto = true;
        timerPremuto = 0;
        hasLongPressed = hasExit = hasDragged = hasCanceled = false;
        OnPress();
    }

    /// <summary>
    /// A release that was not long pressed, dragged, cancelled or taken off the button is a tap.
    /// </summary>
    public void OnPointerUp()
    {
        // OnCancel clears premuto, so a release after a cancel ends here with no tap and no
        // onRelease, and the element keeps its Cancella pose until the next animation.
        if (!attivo || !premuto)
            return;
        premuto = false;
        // Example: with sogliaLongPress 0.5, a press held for 0.8 s has hasLongPressed set by
        // Update, so the release raises onRelease but not onTap.
        if (!hasLongPressed && !hasDragged && !hasCanceled && !hasExit)
            OnTap();
        OnRelease();
    }

    /// <summary>
    /// Dragging inside a scroll view scrolls it, so the press is cancelled.
    /// </summary>
    public void OnBeginDrag()
    {
        if (!attivo)
            return;
        // Set even when no press is active, and onBeginDrag is raised either way.
        hasDragged = true;
        callback.onBeginDrag.Invoke();
        // Outside a scroll view a drag keeps the press alive: the release still animates and
        // raises onRelease, and only the tap is lost.
        if (isInsideScrollRect && premuto)
            OnCancel();
    }

    public void OnDrag()
    {
        if (attivo)
            callback.onDrag.Invoke();
    }

    public void OnEndDrag()
    {
        if (attivo)
            callback.onEndDrag.Invoke();
    }

    /// <summary>
    /// A button that does not follow the finger cancels its press when the finger leaves it.
    /// </summary>
    public void OnPointerExit()
    {
        // A finger leaving while nothing is pressed raises no event.
        if (!attivo || !premuto)
            return;
        hasExit = true;
        callback.onExit.Invoke();
        if (!interactable)
            OnCancel();
    }

    private void Update()
    {
        if (!premuto || !attivo)
            return;
        // Unscaled time, so the long press is still reached while Time.timeScale is 0.
        timerPremuto += Time.unscaledDeltaTime;
        // onKeep is raised every frame while held, before the long press check, including the
        // frame on which the long press fires.
        OnKeep();
        // hasLongPressed limits this to once per press. Example: with sogliaLongPress 0.5 at a
        // steady 60 frames per second, timerPremuto reaches 0.5 after about thirty frames, and
        // later frames skip the block.
        if (HasLongPress() && !hasLongPressed && timerPremuto >= sogliaLongPress)
        {
            hasLongPressed = true;
            OnLongPress();
        }
    }

    private void OnPress()
    {
        DebugPrint("Press " + name);
        // The animation and the sound start before listeners of onPress run.
        Anima(TipoAnimazione.Premi);
        Suona(Suono.TipoSuono.OnPress);
        callback.onPress.Invoke();
    }

    private void OnTap()
    {
        // No animation here; OnTap is only called just before OnRelease, which animates the
        // release.
        DebugPrint("Tap " + name);
        Suona(Suono.TipoSuono.OnTap);
        callback.onTap.Invoke();
    }

    private void OnLongPress()
    {
        // No animation: the elements keep their pressed pose until release or cancel.
        DebugPrint("Long press " + name);
        Suona(Suono.TipoSuono.OnLongPress);
        callback.onLongPress.Invoke();
    }

    private void OnKeep()
    {
        callback.onKeep.Invoke();
    }

    private void OnCancel()
    {
        DebugPrint("Cancel " + name);
        // Clearing premuto stops the timer in Update. No callback event exists for a cancel, so
        // listeners only see that onRelease does not follow.
        hasCanceled = true;
        premuto = false;
        Anima(TipoAnimazione.Cancella);
        Suona(Suono.TipoSuono.OnCancel);
    }

    private void OnRelease()
    {
        DebugPrint("Release " + name);
        Anima(TipoAnimazione.Rilascia);
        callback.onRelease.Invoke();
    }

    private void Suona(Suono.TipoSuono tipoSuono)
    {
        if (!SUONO)
            return;
        // suono is read without a null check once SUONO is on; a null parameter set, a missing
        // clip or no AudioManager instance means the sound is skipped.
        ParametriSuono parametri = suono.PrendiParametriInBaseAlTipoSuono(tipoSuono);
        if (parametri != null && parametri.suono != null && AudioManager.Instance != null)
            AudioManager.Instance.Play(parametri.suono, parametri.pitch, parametri.randomPitch, parametri.volume);
    }

    public void DebugPrint(System.Object mess)
    {
        if (debug)
            Debug.Log(mess);
    }

    /// <summary>
    /// Unity calls Reset when the component is first added or reset from the inspector; a new list
    /// replaces any elements already configured.
    /// </summary>
    private void Reset()
    {
        attivo = true;
        interactable = true;
        sogliaLongPress = 0.5f;
        elementi = new List<Elemento>();
        AggiungiElemento();
    }

    private void OnApplicationQuit()
    {
        isApplicationQuitting = true;
    }

    private void OnDisable()
    {
        if (isApplicationQuitting)
            return;
        premuto = false;
        // Clears the per-element records, then snaps to the resting look for the current state.
        animazioniInCorso.Clear();
        // A press cut off by disabling ends with no tap, no release callback and no sound; an
        // active button returns to rest, an inactive one takes its disabled look.
        Anima(attivo ? TipoAnimazione.Rilascia : TipoAnimazione.Disattiva, true);
    }

    /// <summary>
    /// Each element moves its animated properties to the values of that kind of animation, over
    /// the animation's parameters, or at once.
    /// </summary>
    private void Anima(TipoAnimazione tipoAnimazione, bool istantaneo = false)
    {
        foreach (Elemento elemento in elementi)
        {
            // Unity's overloaded null check also catches an object that has been destroyed.
            if (elemento.gameObject == null)
                continue;
            // Stopping the old coroutine first, together with PrendiPartenza, makes the new
            // animation start from the pose the old one reached, not from its target.
            if (animazioniInCorso.TryGetValue(elemento, out Coroutine inCorso) && inCorso != null)
                StopCoroutine(inCorso);
            animazioniInCorso.Remove(elemento);
            // StartCoroutine cannot run on an object that is inactive in the hierarchy, so in that
            // case the end state is applied directly.
            if (istantaneo || !gameObject.activeInHierarchy)
            {
                elemento.PrendiPartenza();
                // float.MaxValue is past any duration, so each property is set at the progress its
                // parameters give for the end of the animation.
                elemento.Applica(tipoAnimazione, float.MaxValue);
            }
            else
                animazioniInCorso[elemento] = StartCoroutine(AnimaElemento(elemento, tipoAnimazione));
        }
    }

    private IEnumerator AnimaElemento(Elemento elemento, TipoAnimazione tipoAnimazione)
    {
        // StartCoroutine runs this up to the first yield, so the start values are taken inside the
        // Anima call.
        elemento.PrendiPartenza();
        float tempo = 0;
        // The first Applica uses time 0 in the same frame; each later frame adds unscaled time
        // until every enabled property reports that it has finished.
        while (!elemento.Applica(tipoAnimazione, tempo))
        {
            yield return null;
            tempo += Time.unscaledDeltaTime;
        }
        // Drops its own entry so Anima has nothing to stop once the animation is over.
        animazioniInCorso.Remove(elemento);
    }

    /// <summary>
    /// Runs even when the button is already active, so the sound and onAttiva fire again; a press
    /// in progress is left alone.
    /// </summary>
    public void Attiva(bool animazioneIstantantea = false)
    {
        attivo = true;
        Anima(TipoAnimazione.Attiva, animazioneIstantantea);
        Suona(Suono.TipoSuono.OnActivate);
        callback.onAttiva.Invoke();
    }

    public void Attiva()
    {
        Attiva(false);
    }

    public void Disattiva(bool animazioneIstantantea = false)
    {
        attivo = false;
        // Dropping the press stops Update from timing it and turns a later pointer up into a
        // no-op.
        premuto = false;
        Anima(TipoAnimazione.Disattiva, animazioneIstantantea);
        Suona(Suono.TipoSuono.OnDeactivate);
        callback.onDisattiva.Invoke();
    }

    public void Disattiva()
    {
        Disattiva(false);
    }

    /// <summary>
    /// True turns the button off, false on.
    /// </summary>
    public void SettaDisattivo(bool disattivo)
    {
        if (disattivo)
            Disattiva();
        else
            Attiva();
    }

    /// <summary>
    /// This method and DisattivaInterazione change only how OnPointerExit treats a finger leaving
    /// the button.
    /// </summary>
    public void AttivaInterazione()
    {
        interactable = true;
    }

    public void DisattivaInterazione()
    {
        interactable = false;
    }

    private void ValoreAttivoCambiatoInspector()
    {
        // The animation is instant, but the sound and the onAttiva or onDisattiva event still
        // fire.
        if (attivo)
            Attiva(true);
        else
            Disattiva(true);
    }

    private void SalvaValoriIniziali()
    {
        foreach (Elemento elemento in elementi)
        {
            // The Graphic is refreshed first, so the colour rest value comes from the component
            // present now.
            elemento.AggiornaGraphicElemento();
            elemento.PrendiValoriIniziali(attivo);
        }
    }

    private void ImpostaValoriIniziali()
    {
        // Rilascia targets valoreIniziale for every property, so this snaps elements back to their
        // recorded rest values.
        Anima(TipoAnimazione.Rilascia, true);
    }

    [Serializable]
    public class Elemento
    {
        [HideInInspector]
        public string nome;
        [Header(null)]
        [NoLabel]
        [OnValueChanged("AggiornaGraphicElemento")]
        public GameObject gameObject;
        [SerializeField]
        [HeaderStackable]
        [EnableIf]
        private bool inspector_header_61;
        [HideInInspector]
        public Graphic graphic;
        [SerializeField]
        [EnableIf]
        [HeaderStackable]
        private bool inspector_header_11;
        [SerializeField]
        [ButtonInspector]
        [EnableIf]
        private bool inspector_header_13;
        [SpaceAttribute]
        [ToggleSinistra]
        public bool SCALA;
        [EnableIf]
        [Colorato]
        public Scala scala;
        [SpaceAttribute]
        [ToggleSinistra]
        public bool MOVIMENTO;
        [EnableIf]
        [Colorato]
        public Movimento movimento;
        [ToggleSinistra]
        [SpaceAttribute]
        public bool ROTAZIONE;
        [EnableIf]
        [Colorato]
        public Rotazione rotazione;
        [SpaceAttribute]
        [ToggleSinistra]
        public bool COLORE;
        [EnableIf]
        [Colorato]
        public Colore colore;
        [SpaceAttribute]
        [SpaceStackable]
        [SerializeField]
        private bool inspector_spaceAttribute_103;

        /// <summary>
        /// Snapshot taken by PrendiPartenza when each animation starts; it is the start of every
        /// interpolation in Applica.
        /// </summary>
        private Vector3 scalaPartenza, posizionePartenza, rotazionePartenza;
        private Color colorePartenza;

        private bool ComponenteGraficoMancante()
        {
            return graphic == null;
        }

        private bool ComponenteGameObjectMancante()
        {
            return gameObject == null;
        }

        public void AggiornaGraphicElemento()
        {
            graphic = gameObject != null ? gameObject.GetComponent<Graphic>() : null;
            nome = gameObject != null ? gameObject.name : "";
        }

        public void PrendiValoriIniziali(bool isAttivo = false)
        {
            // Without an object nothing is recorded, and the rest values stay as they were
            // serialized.
            if (ComponenteGameObjectMancante())
                return;
            Transform trasformazione = gameObject.transform;
            if (SCALA)
                scala.valoreIniziale = trasformazione.localScale;
            if (MOVIMENTO)
                movimento.valoreIniziale = trasformazione.localPosition;
            if (ROTAZIONE)
                rotazione.valoreIniziale = trasformazione.localEulerAngles;
            // The colour rest value also needs a Graphic.
            if (COLORE && !ComponenteGraficoMancante())
                colore.valoreIniziale = graphic.color;
        }

        /// <summary>
        /// Where an animation starts from: the values the element has now.
        /// </summary>
        public void PrendiPartenza()
        {
            // Reads gameObject without a null check; Anima skips missing objects before it calls
            // this.
            Transform trasformazione = gameObject.transform;
            scalaPartenza = trasformazione.localScale;
            posizionePartenza = trasformazione.localPosition;
            rotazionePartenza = trasformazione.localEulerAngles;
            // With no Graphic the colour start is white; Applica skips colour in that case.
            colorePartenza = ComponenteGraficoMancante() ? Color.white : graphic.color;
        }

        /// <summary>
        /// Sets the animated properties at the given time of the animation, from where it started
        /// to the values of its kind; says whether all of them have arrived.
        /// </summary>
        public bool Applica(TipoAnimazione tipo, float tempo)
        {
            Transform trasformazione = gameObject.transform;
            // Starts true, and each enabled property's Progresso clears it while that property is
            // still inside its duration, so the result is true only when all have finished. With
            // no property enabled it returns true at once.
            bool finito = true;
            if (SCALA)
                trasformazione.localScale = Vector3.LerpUnclamped(scalaPartenza, scala.Valore(tipo), scala.Progresso(tipo, tempo, ref finito));
            if (MOVIMENTO)
                trasformazione.localPosition = Vector3.LerpUnclamped(posizionePartenza, movimento.Valore(tipo), movimento.Progresso(tipo, tempo, ref finito));
            if (ROTAZIONE)
                trasformazione.localEulerAngles = Vector3.LerpUnclamped(rotazionePartenza, rotazione.Valore(tipo), rotazione.Progresso(tipo, tempo, ref finito));
            if (COLORE && !ComponenteGraficoMancante())
                graphic.color = Color.LerpUnclamped(colorePartenza, colore.Valore(tipo), colore.Progresso(tipo, tempo, ref finito));
            return finito;
        }

        [Serializable]
        public class Animazione
        {
            [NoLabel]
            public TipoAnimazione animazioneDaModificare;
            [Unfold]
            [EnableIf]
            [Tooltip("Parameters to call when the element is pressed")]
            public ParametriAnimazione onPress;
            [Unfold]
            [EnableIf]
            [Tooltip("Parameters to call when the element is released")]
            public ParametriAnimazione onRelease;
            [Tooltip("Parameters to call when the button has been pressed but the counter interrupt has been called")]
            [Unfold]
            [EnableIf]
            public ParametriAnimazione onCancel;
            [EnableIf]
            [Unfold]
            [Tooltip("Parameters to call when the button activates")]
            public ParametriAnimazione onActivate;
            [Unfold]
            [EnableIf]
            [Tooltip("Parameters to call when the button deactivate")]
            public ParametriAnimazione onDeactivate;
            [SpaceStackable]
            [SerializeField]
            private bool inspector_spaceAttribute_203;

            private bool IsPlaying()
            {
                return Application.isPlaying;
            }

            private bool IsEditingPress()
            {
                return animazioneDaModificare == TipoAnimazione.Premi;
            }

            private bool IsEditingRelease()
            {
                return animazioneDaModificare == TipoAnimazione.Rilascia;
            }

            private bool IsEditingCancel()
            {
                return animazioneDaModificare == TipoAnimazione.Cancella;
            }

            private bool IsEditingActivate()
            {
                return animazioneDaModificare == TipoAnimazione.Attiva;
            }

            private bool IsEditingDeactivate()
            {
                return animazioneDaModificare == TipoAnimazione.Disattiva;
            }

            public ParametriAnimazione PrendiParametriInBaseAlTipoAnimazione(TipoAnimazione tipoAnimazione)
            {
                switch (tipoAnimazione)
                {
                    case TipoAnimazione.Premi: return onPress;
                    case TipoAnimazione.Rilascia: return onRelease;
                    case TipoAnimazione.Cancella: return onCancel;
                    case TipoAnimazione.Attiva: return onActivate;
                    // Disattiva and any value not listed above both map to onDeactivate.
                    default: return onDeactivate;
                }
            }

            /// <summary>
            /// The progress of this property at the given time, noting in finito when it has not
            /// arrived yet.
            /// </summary>
            public float Progresso(TipoAnimazione tipoAnimazione, float tempo, ref bool finito)
            {
                ParametriAnimazione parametri = PrendiParametriInBaseAlTipoAnimazione(tipoAnimazione);
                // Example: with a total duration of 0.3 s, a call at tempo 0.2 clears finito and a
                // call at 0.3 leaves it unchanged; the return value is the parameters' Progresso
                // for that time.
                if (tempo < parametri.DurataComplessiva())
                    finito = false;
                return parametri.Progresso(tempo);
            }
        }

        [Serializable]
        public class Scala : Animazione
        {
            [Tooltip("If null, it's used the Transform component")]
            public bool usaRectTransform;
            [Tooltip("New scale to assume when is pressed")]
            [EnableIf]
            [Colorato]
            public Vector3 valorePremuto;
            [EnableIf]
            [Colorato]
            [Tooltip("New scale to assume when is disabled")]
            public Vector3 valoreDisattivato;
            [EnableIf]
            [Colorato]
            [Tooltip("Start scale read at the beginning of the program")]
            [ReadOnly]
            public Vector3 valoreIniziale;
            [Colorato]
            [SerializeField]
            [EnableIf]
            [HeaderStackable]
            private bool inspector_header_225;

            /// <summary>
            /// Pressed, disabled, or else back at the start.
            /// </summary>
            public Vector3 Valore(TipoAnimazione tipo)
            {
                // Only Premi and Disattiva have their own targets; Rilascia, Cancella and Attiva
                // all go back to valoreIniziale, as recorded by PrendiValoriIniziali.
                return tipo == TipoAnimazione.Premi ? valorePremuto : tipo == TipoAnimazione.Disattiva ? valoreDisattivato : valoreIniziale;
            }
        }

        [Serializable]
        public class Movimento : Animazione
        {
            [Colorato]
            [SpaceAttribute]
            [EnableIf]
            [Tooltip("New local position to assume when is pressed")]
            public Vector3 valorePremuto;
            [EnableIf]
            [Colorato]
            [SpaceAttribute]
            [Tooltip("New local position to assume when is disabled")]
            public Vector3 valoreDisattivato;
            [ReadOnly]
            [Colorato]
            [Tooltip("Start local position read at the beginning of the program")]
            [EnableIf]
            public Vector3 valoreIniziale;
            [SerializeField]
            [HeaderStackable]
            [Colorato]
            [EnableIf]
            private bool inspector_header_225;

            /// <summary>
            /// Pressed, disabled, or else back at the start.
            /// </summary>
            public Vector3 Valore(TipoAnimazione tipo)
            {
                return tipo == TipoAnimazione.Premi ? valorePremuto : tipo == TipoAnimazione.Disattiva ? valoreDisattivato : valoreIniziale;
            }
        }

        [Serializable]
        public class Rotazione : Animazione
        {
            [EnableIf]
            [Colorato]
            [Tooltip("New local rotation to assume when is pressed")]
            public Vector3 valorePremuto;
            [Tooltip("New local rotation to assume when is disabled")]
            [Colorato]
            [EnableIf]
            public Vector3 valoreDisattivato;
            [EnableIf]
            [Colorato]
            [ReadOnly]
            [Tooltip("Start local rotation read at the beginning of the program")]
            public Vector3 valoreIniziale;
            [SerializeField]
            [HeaderStackable]
            [Colorato]
            [EnableIf]
            private bool inspector_header_225;

            /// <summary>
            /// Pressed, disabled, or else back at the start.
            /// </summary>
            public Vector3 Valore(TipoAnimazione tipo)
            {
                return tipo == TipoAnimazione.Premi ? valorePremuto : tipo == TipoAnimazione.Disattiva ? valoreDisattivato : valoreIniziale;
            }
        }

        [Serializable]
        public class Colore : Animazione
        {
            [EnableIf]
            [Colorato]
            [Tooltip("New color to assume when is pressed")]
            public Color valorePremuto;
            [Colorato]
            [EnableIf]
            [Tooltip("New color to assume when is disabled")]
            public Color valoreDisattivato;
            [Tooltip("Start color read at the beginning of the program")]
            [Colorato]
            [EnableIf]
            [ReadOnly]
            public Color valoreIniziale;
            [EnableIf]
            [Colorato]
            [SerializeField]
            [HeaderStackable]
            private bool inspector_header_225;

            /// <summary>
            /// Pressed, disabled, or else back at the start.
            /// </summary>
            public Color Valore(TipoAnimazione tipo)
            {
                return tipo == TipoAnimazione.Premi ? valorePremuto : tipo == TipoAnimazione.Disattiva ? valoreDisattivato : valoreIniziale;
            }
        }
    }

    [Serializable]
    public class Suono
    {
        public enum TipoSuono
        {
            OnPress,
            OnTap,
            OnLongPress,
            OnCancel,
            OnActivate,
            OnDeactivate
        }

        [NoLabel]
        public TipoSuono tipoSuonoSelezionato;
        [Unfold]
        [EnableIf]
        public ParametriSuono onPress;
        [Unfold]
        [EnableIf]
        public ParametriSuono onTap;
        [Unfold]
        [EnableIf]
        public ParametriSuono onLongPress;
        [EnableIf]
        [Unfold]
        public ParametriSuono onCancel;
        [Unfold]
        [EnableIf]
        public ParametriSuono onActivate;
        [EnableIf]
        [Unfold]
        public ParametriSuono onDeactivate;

        private bool IsEditingPress()
        {
            return tipoSuonoSelezionato == TipoSuono.OnPress;
        }

        private bool IsEditingTap()
        {
            return tipoSuonoSelezionato == TipoSuono.OnTap;
        }

        private bool IsEditingPressLongPress()
        {
            return tipoSuonoSelezionato == TipoSuono.OnLongPress;
        }

        private bool IsEditingCancel()
        {
            return tipoSuonoSelezionato == TipoSuono.OnCancel;
        }

        private bool IsEditingActivate()
        {
            return tipoSuonoSelezionato == TipoSuono.OnActivate;
        }

        private bool IsEditingDeactivate()
        {
            return tipoSuonoSelezionato == TipoSuono.OnDeactivate;
        }

        public ParametriSuono PrendiParametriInBaseAlTipoSuono(TipoSuono tipoSuono)
        {
            switch (tipoSuono)
            {
                case TipoSuono.OnPress: return onPress;
                case TipoSuono.OnTap: return onTap;
                case TipoSuono.OnLongPress: return onLongPress;
                case TipoSuono.OnCancel: return onCancel;
                case TipoSuono.OnActivate: return onActivate;
                // OnDeactivate and any value not listed above fall through to onDeactivate.
                default: return onDeactivate;
            }
        }
    }

    [Serializable]
    public class Callback
    {
        public EventoWrapped onTap;
        public EventoWrapped onLongPress;
        public EventoWrapped onPress;
        public EventoWrapped onKeep;
        public EventoWrapped onRelease;
        public EventoWrapped onExit;
        public EventoWrapped onBeginDrag;
        public EventoWrapped onDrag;
        public EventoWrapped onEndDrag;
        public EventoWrapped onAttiva;
        public EventoWrapped onDisattiva;
    }

    [Serializable]
    public class ParametriSuono
    {
        public AudioClip suono;
        public float pitch;
        public float randomPitch;
        [Range(0f, 1f)]
        public float volume;
    }

    /// <summary>
    /// Premi is used on press; Rilascia on release, on OnDisable of an active button and in
    /// ImpostaValoriIniziali; Cancella on cancel; Attiva and Disattiva on the state changes and in
    /// Start.
    /// </summary>
    public enum TipoAnimazione
    {
        Premi,
        Rilascia,
        Cancella,
        Attiva,
        Disattiva
    }
}
