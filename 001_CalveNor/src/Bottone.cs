using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Unity's EventSystem calls the PointerEventData handlers below only for interfaces this class
/// lists.
/// </summary>
public class Bottone : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerExitHandler
{
    /// <summary>
    /// OnValueChanged names its target method by string, so renaming that method means updating
    /// this string.
    /// </summary>
    [OnValueChanged("ToggleBottone")]
    [SerializeField]
    private bool attivo;
    [SerializeField]
    private Touchable touchable;
    /// <summary>
    /// These serialized bools hold no button state; each exists to carry an inspector drawing
    /// attribute.
    /// </summary>
    [SerializeField]
    [ButtonInspector]
    [EnableIf]
    private bool inspector_bottone_280;
    [SerializeField]
    [ButtonInspector]
    [EnableIf]
    private bool inspector_bottone_281;
    /// <summary>
    /// Per the tooltip, when false the touch does not track the finger and is meant for a plain
    /// click.
    /// </summary>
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
    /// <summary>
    /// The tooltip gives this threshold in seconds.
    /// </summary>
    [EnableIf]
    [Tooltip("Set the time (sec) of a longPress")]
    public float sogliaLongPress;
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
    /// Runtime touch state is not serialized, so it starts at its default values in each session.
    /// </summary>
    private bool premuto;
    private float timerPremuto;
    private bool hasLongPressed;
    private bool hasExit;
    private ScrollRect scrollRect;
    private bool isInsideScrollRect;
    private bool hasDragged;
    private bool hasCanceled;
    /// <summary>
    /// Unity calls OnApplicationQuit before it disables objects on quit, so this flag is already
    /// set when OnDisable runs during shutdown.
    /// </summary>
    private bool isApplicationQuitting;

    public bool IsAttivo()
    {
        return false;
    }

    private bool HasTouchable()
    {
        return false;
    }

    public bool IsInteractable()
    {
        return false;
    }

    private bool HasLongPress()
    {
        return false;
    }

    public bool HasDragged()
    {
        return false;
    }

    public void RimuoviTouchable()
    {
    }

    public void SetTouchable(Touchable touchable)
    {
    }

    public void ImpostaTouchable()
    {
    }

    /// <summary>
    /// Unity calls Awake before Start, and Start only runs if the component is enabled.
    /// </summary>
    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void AggiungiElemento()
    {
    }

    public void AggiungiElementoRuntime(Elemento elemento)
    {
    }

    /// <summary>
    /// Same six pointer events in three forms: from the EventSystem with PointerEventData, with a
    /// Tocco, and with no argument.
    /// </summary>
    public void OnPointerDown(PointerEventData pointer)
    {
    }

    public void OnPointerUp(PointerEventData pointer)
    {
    }

    public void OnBeginDrag(PointerEventData pointer)
    {
    }

    public void OnDrag(PointerEventData pointer)
    {
    }

    public void OnEndDrag(PointerEventData pointer)
    {
    }

    public void OnPointerExit(PointerEventData pointer)
    {
    }

    public void OnPointerDown(Tocco tocco)
    {
    }

    public void OnPointerUp(Tocco tocco)
    {
    }

    public void OnBeginDrag(Tocco tocco)
    {
    }

    public void OnDrag(Tocco tocco)
    {
    }

    public void OnEndDrag(Tocco tocco)
    {
    }

    public void OnPointerExit(Tocco tocco)
    {
    }

    public void OnPointerDown()
    {
    }

    public void OnPointerUp()
    {
    }

    public void OnBeginDrag()
    {
    }

    public void OnDrag()
    {
    }

    public void OnEndDrag()
    {
    }

    public void OnPointerExit()
    {
    }

    /// <summary>
    /// Runs once per frame while the component is enabled.
    /// </summary>
    private void Update()
    {
    }

    private void OnPress()
    {
    }

    private void OnTap()
    {
    }

    private void OnLongPress()
    {
    }

    private void OnKeep()
    {
    }

    private void OnCancel()
    {
    }

    private void OnRelease()
    {
    }

    private void Suona(Suono.TipoSuono tipoSuono)
    {
    }

    public void DebugPrint(System.Object mess)
    {
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is first added or when Reset is chosen
    /// from its menu.
    /// </summary>
    private void Reset()
    {
    }

    private void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Unity calls this when the component or its GameObject is disabled, and also before it is
    /// destroyed.
    /// </summary>
    private void OnDisable()
    {
    }

    private void Anima(TipoAnimazione tipoAnimazione, bool istantaneo = false)
    {
    }

    /// <summary>
    /// A call to Attiva() with no arguments binds to the parameterless overload, not to this one
    /// with its default argument.
    /// </summary>
    public void Attiva(bool animazioneIstantantea = false)
    {
    }

    public void Attiva()
    {
    }

    /// <summary>
    /// A call to Disattiva() with no arguments binds to the parameterless overload, not to this one
    /// with its default argument.
    /// </summary>
    public void Disattiva(bool animazioneIstantantea = false)
    {
    }

    public void Disattiva()
    {
    }

    public void AttivaInterazione()
    {
    }

    public void DisattivaInterazione()
    {
    }

    private void ValoreAttivoCambiatoInspector()
    {
    }

    private void SalvaValoriIniziali()
    {
    }

    private void ImpostaValoriIniziali()
    {
    }

    /// <summary>
    /// Serializable so Unity stores each entry of elementi with the component and shows it in the
    /// inspector.
    /// </summary>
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

        private bool ComponenteGraficoMancante()
        {
            return false;
        }

        private bool ComponenteGameObjectMancante()
        {
            return false;
        }

        public void AggiornaGraphicElemento()
        {
        }

        /// <summary>
        /// The optional flag defaults to false when callers omit it.
        /// </summary>
        public void PrendiValoriIniziali(bool isAttivo = false)
        {
        }

        /// <summary>
        /// Base for the four animated properties; its five ParametriAnimazione sets line up with
        /// the five TipoAnimazione values.
        /// </summary>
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
                return false;
            }

            private bool IsEditingPress()
            {
                return false;
            }

            private bool IsEditingRelease()
            {
                return false;
            }

            private bool IsEditingCancel()
            {
                return false;
            }

            private bool IsEditingActivate()
            {
                return false;
            }

            private bool IsEditingDeactivate()
            {
                return false;
            }

            /// <summary>
            /// Maps one TipoAnimazione value to the matching onPress, onRelease, onCancel,
            /// onActivate or onDeactivate parameters.
            /// </summary>
            public ParametriAnimazione PrendiParametriInBaseAlTipoAnimazione(TipoAnimazione tipoAnimazione)
            {
                return default(ParametriAnimazione);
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
            /// <summary>
            /// Per its tooltip, this value is read at startup and shown read-only.
            /// </summary>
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
            /// <summary>
            /// Per its tooltip, this is the starting local position, read at startup.
            /// </summary>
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
            /// <summary>
            /// Per its tooltip, this is the starting local rotation, read at startup.
            /// </summary>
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
            /// <summary>
            /// Per its tooltip, this is the starting colour, read at startup.
            /// </summary>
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
        }
    }

    [Serializable]
    public class Suono
    {
        /// <summary>
        /// Saved as integers, so new values go at the end. Inserting or reordering shifts what
        /// existing scenes and prefabs select. OnPress is 0 and OnDeactivate is 5.
        /// </summary>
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
            return false;
        }

        private bool IsEditingTap()
        {
            return false;
        }

        private bool IsEditingPressLongPress()
        {
            return false;
        }

        private bool IsEditingCancel()
        {
            return false;
        }

        private bool IsEditingActivate()
        {
            return false;
        }

        private bool IsEditingDeactivate()
        {
            return false;
        }

        /// <summary>
        /// Maps one TipoSuono value to the ParametriSuono field of the same name.
        /// </summary>
        public ParametriSuono PrendiParametriInBaseAlTipoSuono(TipoSuono tipoSuono)
        {
            return default(ParametriSuono);
        }
    }

    /// <summary>
    /// Each entry is a separate EventoWrapped that designers assign in the inspector, one per
    /// button event.
    /// </summary>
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
        /// <summary>
        /// Stored next to pitch as a separate value.
        /// </summary>
        public float randomPitch;
        /// <summary>
        /// The Range attribute clamps only the inspector slider to 0 to 1. Values set from code are
        /// not limited.
        /// </summary>
        [Range(0f, 1f)]
        public float volume;
    }

    /// <summary>
    /// Unity stores TipoAnimazione fields as integers, so append new values rather than reordering.
    /// Premi is 0 and Disattiva is 4.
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
