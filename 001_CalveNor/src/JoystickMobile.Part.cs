using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class JoystickMobile : IBeginDragHandler, IDragHandler
{
  public Canvas GetCanvas() {
    if(canvas == null) PrendiCanvas();
    return canvas;
  }

  public void OnBeginDrag(PointerEventData pointer) {
    if(isPremuto && IsInteractable()) eventoOnBeginDrag?.Invoke(direzione);
  }

  /// <summary>
  /// The finger's offset from the centre, within the reach, moves the knob; the direction is that
  /// offset over the reach, through the sensitivity curve and the dead zone.
  /// </summary>
  public void OnDrag(PointerEventData pointer) {
    if(!isPremuto || !IsInteractable()) return;

    tempoPressione += Time.deltaTime;
    Vector2 offset = Vector2.ClampMagnitude(GetPosizioneInCoordinateUI(pointer.position), distanzaMassimaWorld);
    SetPosizioneRectTransform(manopola, offset);
    SetPosizioneRectTransform(graficaJoystick.GetComponent<RectTransform>(), offset);

    direzioneRaw = distanzaMassimaWorld > 0 ? offset / distanzaMassimaWorld : Vector2.zero;
    ApplicaCurvaSensibilita();
    ApplicaDeadzone();
    if(!isInDeadzone) eventoOnKeep?.Invoke(direzione);
  }

  /// <summary>
  /// With muoviDaTastiera the arrow keys press the stick in their direction, and letting them go
  /// releases it.
  /// </summary>
  private void LateUpdate() {
    if(!muoviDaTastiera) return;

    Vector2 tasti = new Vector2((Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0), (Input.GetKey(KeyCode.UpArrow) ? 1 : 0) - (Input.GetKey(KeyCode.DownArrow) ? 1 : 0));
    isPressingTastiera = tasti != Vector2.zero;
    if(isPressingTastiera) direzioneRaw = tasti.normalized;
    else if(wasPressingTastiera) CancellaTocco();
  }

  /// <summary>Inspector buttons: a copy of the stick's graphic as a UI image, or as a sprite in the world.</summary>
  private void Editor_CloneGraficaJoystickSprite() {
    Instantiate(graficaJoystick, transform.parent).name = graficaJoystick.name + " (Sprite)";
  }

  private void Editor_CloneGraficaJoystickSpriteRenderer() {
    GameObject copia = new GameObject(graficaJoystick.name + " (SpriteRenderer)");
    copia.AddComponent<SpriteRenderer>().sprite = graficaJoystick.GetComponent<Image>().sprite;
    copia.transform.position = graficaJoystick.transform.position;
  }

  private bool Editor_IsNotIfLifeRunning() => !Application.isPlaying;

  #region Pinguini
  /// <summary>The fish held in its beak by the penguin this stick walks.</summary>
  [ReadOnly] public PescePinguni pesceRaccolto;

  [Tooltip("Prontezza della CPU sullo stick, da 0 a 100")]
  public float sensibilita = 50;

  public bool joystickPressed => isPremuto;
  public RectTransform rigidJoystick => manopola;
  public Vector2 posizioneInizialeJoystick => Vector2.zero;
  public Vector2 posizioneInizialeMouse { get => posizionePointerIniziale; set => posizionePointerIniziale = value; }

  /// <summary>
  /// The stick held that way (up to its full reach at length 1) without a finger, as the CPU holds it.
  /// </summary>
  public void Tira(Vector3 direzioneDaTenere) {
    isPremuto = true;
    isInDeadzone = false;
    direzione = direzioneRaw = Vector2.ClampMagnitude(direzioneDaTenere, 1f);
    SetPosizioneRectTransform(manopola, direzione * distanzaMassimaWorld);
    eventoOnKeep?.Invoke(direzione);
  }
  #endregion

  #region Snake
  public Vector2 MoveVector => direzione;

  public void SbloccaJoystick() => AttivaInterazione();
  #endregion
}
