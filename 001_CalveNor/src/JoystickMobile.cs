using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public partial class JoystickMobile : MonoBehaviour,IPointerDownHandler, IPointerUpHandler {

  // Enums
  public enum TipoJoystick {Statico, Dinamico};

  [SerializeField, HeaderStackable]
  private bool inspector_header_12;

  // Tooltips
  [Tooltip("Il joystick statico non si sposta di posizione, quello dinamico si")]
  public TipoJoystick tipoJoystick = TipoJoystick.Statico;
  
  [Tooltip("False: LateUpdate, True: FixedUpdate")]
  public bool onFixedUpdate = false;

  [Tooltip("Se selezionato made in editor viene emulata\nil trascinamento del joystick con la tastiera,\npremendo le icone direzionali")]
  public bool muoviDaTastiera = false;

  [Tooltip("Joystick cliccabile oppure no"), OnValueChanged("CambiaValoreInteractable")]
  [SerializeField] private bool interactable = true;
  
  [Tooltip("Distanza massima di spostamento in pixel")]
  public float distanzaMassima;

  [Tooltip("Velocità dell'animazione del joystick dinamico dopo il rilascio")]
  public float velocitaLerp;

  [Tooltip("Velocità del lerp del movimento dopo il rilascio per tornare al centro")]
  public float velocitaRitorno;

  [SerializeField, Space, HeaderStackable]
  private bool inspector_header_123;

  // Deadzone
  [Tooltip("Sotto questa distanza in pixel il joystick non è premuto"), Range(0, 200)]
  public float deadzone = 0.1f;

  [Tooltip("La curva della sensibilità del joystick")]
  public AnimationCurve curvaSensibilita;

  [SerializeField, HeaderStackable, Space]
  private bool inspector_header_121;

  [ReadOnly]
  public Vector2 direzione;
  [ReadOnly]
  public Vector2 direzioneRaw;
  [ReadOnly]
  public bool isPremuto;
  [ReadOnly]
  public float tempoPressione;
  [ReadOnly]
  public bool isVisibile;
  [ReadOnly]
  public bool isInDeadzone;
  [ReadOnly]
  public bool hasDragged;

  [SerializeField, Space, HeaderStackable]
  private bool inspector_header_27;

  // Oggetti
  public Canvas canvas;
  public GameObject triggerJoystick;
  public GameObject graficaJoystick;
  public RectTransform limitatoreDistanzaMassima;
  public RectTransform manopola;

  [Space]
  public bool debug = false;

  [SerializeField, HeaderStackable]
  private bool inspector_header_29;

  #region Eventi

  public UnityEvent eventoOnPress;

  public UnityEventVector2 eventoOnBeginDrag;  
  
  public UnityEventVector2 eventoOnKeep;

  public UnityEvent eventoOnRelease;

  #endregion

  // Bottoni
  [SerializeField, ButtonInspector(nameof(Editor_CloneGraficaJoystickSprite)), EnableIf(nameof(Editor_IsNotIfLifeRunning))]
  private bool inspector_bottone_584;
  [SerializeField, ButtonInspector(nameof(Editor_CloneGraficaJoystickSpriteRenderer)), EnableIf(nameof(Editor_IsNotIfLifeRunning))]
  private bool inspector_bottone_583;
  private bool isPressingTastiera;
  private bool wasPressingTastiera;

  // Altri
  private float distanzaMassimaWorld;
  private RectTransform rectTransformGraficaJoystick;
  private RectTransform triggerJoystickRectTransform;
  private PointerEventData pointer;

  private Vector2 posizionePointerIniziale;
  private Vector2 screenResolution;

  private bool IsStatico()    => tipoJoystick == TipoJoystick.Statico;
  private bool IsDinamico()   => tipoJoystick == TipoJoystick.Dinamico;
  private bool IsPlaying()    => Application.isPlaying;
  private void Start() {
    if(IsStatico()) PosizionaManopolaAnchored(Vector2.zero);
    else Scompari(() => SetInteractable(false));
    AttivaInterazione();
    CalcolaDistanzaMassimaWorld();
  }

  public void PrendiCanvas() {

    if(!TryGetComponent(out canvas))
      canvas = GetComponentInParent<Canvas>();
  }

  private void CalcolaRisoluzione() {
    if(canvas == null) PrendiCanvas();
    screenResolution = ((RectTransform)canvas.transform).sizeDelta;

    CalcolaDistanzaMassimaWorld();
  }

  private void CalcolaDistanzaMassimaWorld() {
    if(canvas == null || limitatoreDistanzaMassima == null) return;
    distanzaMassimaWorld = canvas.renderMode != RenderMode.WorldSpace ? distanzaMassima * canvas.transform.localScale.x : distanzaMassima;
  }

  public void OnPointerDown(PointerEventData pointer) {
    if(!IsInteractable() || isPremuto) return;

    isPremuto = true;

    if(pointer != null) {
      posizionePointerIniziale = pointer.position;
      this.pointer = pointer;
      PosizionaManopolaPointer(pointer.pressPosition);
    }

    AttivaCompletamente();

    // Eventi
    if(isInDeadzone)
      eventoOnPress?.Invoke();
  }

  public void OnPointerUp(PointerEventData pointer) {
    tempoPressione = 0;
    isPremuto = false;
    
    direzione = Vector2.zero;
    direzioneRaw = Vector2.zero;
    
    if(IsStatico()) PosizionaManopolaAnchored(Vector2.zero, 1000f);
    
    // Eventi
    if(isInDeadzone)
      eventoOnRelease?.Invoke();
    else
      eventoOnKeep?.Invoke(direzione);

  }

  private void CancellaTocco() {
    if(isPremuto) OnPointerUp(null);
  }

  private void OnDisable() {
    CancellaTocco();
  }

  private void UpdateLoop() {
    if(!IsPlaying() || !IsInteractable()) {
      CancellaTocco();
      return;
    }
#if UNITY_EDITOR
    if(canvas.pixelRect.width != screenResolution.x || canvas.pixelRect.height != screenResolution.y) 
#endif
    CalcolaRisoluzione();
    if(muoviDaTastiera) {
      if(!isPressingTastiera) wasPressingTastiera = false;

      Vector2 direzioneJoystick;
      if(isPressingTastiera)
      {
        tempoPressione += Time.deltaTime;

        // Se non premuto, premiamo
        if(!isPremuto && isPressingTastiera) {
          wasPressingTastiera = true;
          OnPointerDown(null);
        }
        // Se era premuto ma non è la stessa direzione --> rilasciamo e ripremiamo
        else if((isPressingTastiera && !wasPressingTastiera && isPremuto)) {
          OnPointerUp(null);
          OnPointerDown(null);
          wasPressingTastiera = true;
        }

        CalcolaDirezione();
      }

      if(isPremuto) {
        // Se stiamo premendo applichiamo curve e deadzone
        ApplicaCurvaSensibilita();
        ApplicaDeadzone();

        direzioneJoystick = direzione;

        PosizionaManopolaAnchored(direzioneJoystick * distanzaMassimaWorld, tipoJoystick == TipoJoystick.Dinamico ? velocitaLerp : 1f);

        eventoOnKeep?.Invoke(direzione);
      }
      else if(IsDinamico()) {
        direzioneJoystick = Vector2.zero;
      }
    }
  }

  private void Update() {
    if(onFixedUpdate) return;
    UpdateLoop();
  }

  private void FixedUpdate() {
    if(!onFixedUpdate) return;
    UpdateLoop();
  }

  private void ApplicaDeadzone() {

    float distanzaMinima = deadzone;
    float distanza = Vector3.Magnitude(direzione);

    if(distanza < distanzaMinima) {
      direzioneRaw = Vector2.zero;
      direzione = Vector2.zero;
      tempoPressione = 0;
      isInDeadzone = true;
      return;
    }
    isInDeadzone = false;
  }

  private void ApplicaCurvaSensibilita() {

    bool selezionaTastoPositivoX = direzioneRaw.x >= 0;
    bool selezionaTastoPositivoY = direzioneRaw.y >= 0;

    float coordinataX = Mathf.Abs(direzioneRaw.x);
    float coordinataY = Mathf.Abs(direzioneRaw.y);
    
    float tempo = tempoPressione;
    
    float magnitudineX = curvaSensibilita.Evaluate(tempo) * coordinataX;
    float magnitudineY = curvaSensibilita.Evaluate(tempo) * coordinataY;

    direzione.x = (selezionaTastoPositivoX) ? magnitudineX : -magnitudineX ;
    direzione.y = (selezionaTastoPositivoY) ? magnitudineY : -magnitudineY ;

  }

  private Vector2 CalcolaDirezione() {
    if(isInDeadzone) {
      return Vector2.zero;
    }

    direzione = direzioneRaw;
    return direzione;
  }

  private void PosizionaManopolaAnchored(Vector2 posizioneAnchored, float lerpAlternativo = -1f) {
    if(manopola == null) return;

    direzione     = distanzaMassimaWorld > 0 ? posizioneAnchored / distanzaMassimaWorld : Vector2.zero;
    direzioneRaw  = direzione;

    // Raw
    float velocita = isPremuto ? 1000f : velocitaLerp;
    if(lerpAlternativo >= 0) velocita = lerpAlternativo;

    Vector2 posizioneDaDare = Vector2.Lerp(manopola.anchoredPosition, posizioneAnchored, Time.deltaTime * velocita);
    SetPosizioneRectTransform(manopola, posizioneDaDare);
    SetPosizioneRectTransform(graficaJoystick.GetComponent<RectTransform>(), posizioneDaDare);
  }
    
  private void PosizionaManopolaPointer(Vector2 posizioneDoveMettereLaManopola, float lerpAlternativo = -1f) {
    if(manopola == null) return;

    // Raw
    float velocita = isPremuto ? 1000f : velocitaLerp;
    if(lerpAlternativo >= 0) velocita = lerpAlternativo;

    Vector2 posizioneInCoordinataUI = GetPosizioneInCoordinateUI(posizioneDoveMettereLaManopola);
    // The direction is the pointer's offset within the reach over the reach, not its point on the screen.
    direzione = direzioneRaw = distanzaMassimaWorld > 0 ? Vector2.ClampMagnitude(posizioneInCoordinataUI, distanzaMassimaWorld) / distanzaMassimaWorld : Vector2.zero;

    Vector2 posizioneDaDare = Vector2.Lerp(manopola.anchoredPosition, posizioneInCoordinataUI, Time.deltaTime * velocita);
    SetPosizioneRectTransform(manopola, posizioneDaDare);
    SetPosizioneRectTransform(graficaJoystick.GetComponent<RectTransform>(), posizioneDaDare);
  }

  private void SetPosizioneRectTransform(RectTransform rect, Vector2 posizioneOggetto) {
    if(rect == null) return;

    float distanza = Vector2.Distance(posizioneOggetto, Vector2.zero);

    if(distanza > deadzone) hasDragged = true;

    float distanzaMassimaPerCoordinate = distanzaMassimaWorld;
    rect.anchoredPosition = Vector2.ClampMagnitude(posizioneOggetto, distanzaMassimaPerCoordinate);

  }

  private Vector2 GetPosizioneInCoordinateUI(Vector2 posizionePointer) {
    Vector2 posizioneInCoordinataUI = default;

    RectTransformUtility.ScreenPointToLocalPointInRectangle(limitatoreDistanzaMassima, posizionePointer, GetCanvas().worldCamera, out var posizione);
    posizioneInCoordinataUI = new Vector2(posizione.x, posizione.y);

    return posizioneInCoordinataUI;
  }

  private void SetInteractable(bool valore) {
    triggerJoystick.SetActive(valore);
    Boolify.INVERTITA(triggerJoystick.activeSelf, out isVisibile);
  }

  private void CambiaValoreInteractable() {
    interactable = IsInteractable();
  }

  public void SetDirezione(Vector3 direzione)                                     => PosizionaManopolaAnchored(direzione * distanzaMassimaWorld);
  public void SetDirezione(Vector2 direzione)                                     => PosizionaManopolaAnchored(direzione * distanzaMassimaWorld);
  public void SetDirezioneRaw(Vector3 direzioneRaw)                               => PosizionaManopolaPointer(direzioneRaw);
  public void SetDirezioneRaw(Vector2 direzioneRaw)                               => PosizionaManopolaPointer(direzioneRaw);

  public void Appari()                            { tempoPressione = .5f; /* Usato qua per evitare che si muova all'apparizione */ Appari(null); }
  public void Appari(System.Action callbackAppari = null)             { isVisibile = true; graficaJoystick.SetActive(true); callbackAppari?.Invoke(); }

  public void Scompari()                          { Scompari(null); }
  public void Scompari(System.Action callbackScompari = null)         { isVisibile = false; graficaJoystick.SetActive(false); callbackScompari?.Invoke(); }
  
  public void DisattivaInterazione()              { interactable = false; }
  public void AttivaInterazione()                 { interactable = true; }

  public void AttivaCompletamente() { Appari(); interactable = true; }
  public void DisattivaCompletamente() { Scompari(); interactable = false; }

  public bool IsInteractable()                    => interactable;
  public bool IsVisibile()                        => isVisibile;

  private void Reset() {
    if(canvas == null) {
      PrendiCanvas();
    }
    RectTransform rect = GetComponent<RectTransform>();
    rect.anchoredPosition = Vector2.zero;
    rect.sizeDelta = new Vector2(254f, 254f);

    if(triggerJoystick == null) {
      GameObject triggerDaCreare = new GameObject("triggerJoystick");

      RectTransform rectTrigger = triggerDaCreare.AddComponent<RectTransform>();
      triggerDaCreare.AddComponent<Image>().color = new Color32(69, 219, 255, 35);

      rectTrigger.SetParent(transform);
      rectTrigger.anchoredPosition = Vector2.zero;

      triggerJoystick = triggerDaCreare;
    }

    if(triggerJoystick != null) {
      RectTransform rectTrigger = triggerJoystick.GetComponent<RectTransform>();
      
      rectTrigger.anchoredPosition = Vector2.zero;
      rectTrigger.sizeDelta = GetComponent<RectTransform>().sizeDelta;
    }

    if(graficaJoystick == null) {
      GameObject graficaDaCreare = new GameObject("graficaJoystick");
      
      RectTransform rectGrafica = graficaDaCreare.AddComponent<RectTransform>();
      graficaDaCreare.AddComponent<Image>().color = new Color32(0, 0, 0, 80);

      rectGrafica.SetParent(transform);
      rectGrafica.anchoredPosition = Vector2.zero;

      graficaJoystick = graficaDaCreare;
    }

    if(graficaJoystick != null) {
      RectTransform rectGrafica = graficaJoystick.GetComponent<RectTransform>();

      rectGrafica.anchoredPosition = Vector2.zero;
      rectGrafica.sizeDelta = new Vector2(90f, 90f);
    }

    if(limitatoreDistanzaMassima == null) {

      Image imageGraficaJoystick = graficaJoystick.GetComponent<Image>();

      GameObject limitatoreDaCreare = new GameObject("limitatoreDistanzaMassima");

      RectTransform rectLimitatore = limitatoreDaCreare.AddComponent<RectTransform>();
      Image imageLimitatore = limitatoreDaCreare.AddComponent<Image>();
      limitatoreDaCreare.AddComponent<Outline>().effectColor = imageGraficaJoystick.color;

      rectLimitatore.SetParent(transform);

      imageLimitatore.sprite = imageGraficaJoystick.sprite;
      imageLimitatore.color = imageGraficaJoystick.color;
      imageLimitatore.pixelsPerUnitMultiplier = 1f;

      rectLimitatore.anchoredPosition = Vector2.zero;
      rectLimitatore.anchorMin = Vector2.one / 2f;
      rectLimitatore.anchorMax = Vector2.one / 2f;
      rectLimitatore.sizeDelta = new Vector2(200f, 200f);

      limitatoreDistanzaMassima = rectLimitatore;
    }

    if(manopola == null) {

      Image imageLimitatore = limitatoreDistanzaMassima.GetComponent<Image>();

      GameObject manopolaDaCreare = new GameObject("manopola");

      RectTransform rectManopola = manopolaDaCreare.AddComponent<RectTransform>();
      Image imageManopola = manopolaDaCreare.AddComponent<Image>();
      manopolaDaCreare.AddComponent<Outline>().effectColor = graficaJoystick.GetComponent<Image>().color;

      rectManopola.SetParent(transform);

      imageManopola.sprite = imageLimitatore.sprite;
      imageManopola.color = imageLimitatore.color;
      imageManopola.pixelsPerUnitMultiplier = imageLimitatore.pixelsPerUnitMultiplier;

      rectManopola.anchoredPosition = Vector2.zero;
      rectManopola.anchorMin = Vector2.one / 2f;
      rectManopola.anchorMax = Vector2.one / 2f;
      rectManopola.sizeDelta = new Vector2(50f, 50f);

      manopola = rectManopola;
    }

    Boolify.TRUE(inspector_header_12, inspector_header_123, inspector_header_27, inspector_header_29);
    Boolify.FALSE(inspector_header_121);
  }

  private void OnValidate() {
    CambiaValoreInteractable();
  }

  private void OnDrawGizmos() {

    if(canvas != null) {
      RenderMode renderMode = canvas.renderMode;
      switch(renderMode) {
        default:
        case RenderMode.ScreenSpaceOverlay:
          Gizmos.color = new Color32(255, 0, 0, 100);

          Vector3 offset = Vector3.right * GetComponent<RectTransform>().rect.x;
          Gizmos.DrawCube((Vector3)GetComponent<RectTransform>().anchoredPosition + offset, new Vector3(distanzaMassima, distanzaMassima, 20));

          break;
        case RenderMode.WorldSpace:
          Gizmos.color = Color.green;
          Gizmos.DrawCube((Vector2)transform.position + GetComponent<RectTransform>().anchoredPosition +  new Vector2(GetComponent<RectTransform>().rect.x, 0), new Vector3(distanzaMassima, distanzaMassima) * canvas.transform.localScale.x);

          break;
        case RenderMode.ScreenSpaceCamera:
          Gizmos.color = new Color32(0, 0, 255, 100);

          break;

      }

    }
  }
}
