using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;

public partial class Joystick : MonoBehaviour
{
    /// <summary>
    /// A stick moved by a touch, or by the WASD keys: its direction and its knob.
    /// </summary>
    public bool WASD;
    public Giocatore giocatore;

    [ReadOnly]
    public Vector2 direzione;

    public Transform distanzaMassima;
    public Transform manopola;
    public float modificatoreManopola;

    public float tempoRitorno;

    public bool orientatoSuAsseY;

    public UnityEvent eventoOnKeep;
    public UnityEvent eventoOnPress;
    public UnityEvent eventoOnRelease;

    /// <summary>
    /// The touch that pressed the stick is the one whose release would end the press.
    /// </summary>
    Tocco toccoCheHaPremuto;

    [ReadOnly]
    public bool premuto;

    /// <summary>The knob's resting place, and how far from it the stick reaches.</summary>
    Vector3 centro;
    float raggio;

    void Start()
    {
        centro = manopola.position;
        raggio = Vector3.Distance(centro, distanzaMassima.position);
    }
    
    /// <summary>
    /// Without a touch the knob goes back to the centre over tempoRitorno; with WASD the keys set
    /// the direction instead.
    /// </summary>
    void Update()
    {
        if (premuto)
            return;
        direzione = Vector2.zero;
        if (WASD)
        {
            direzione = new Vector2((Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0), (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0)).normalized;
            if (direzione != Vector2.zero)
                eventoOnKeep.Invoke();
        }
        Vector3 posizioneManopola = centro + Offset(direzione * raggio * modificatoreManopola);
        manopola.position = tempoRitorno > 0 ? Vector3.Lerp(manopola.position, posizioneManopola, Time.deltaTime / tempoRitorno) : posizioneManopola;
    }
    
    public void OnPress(Tocco tocco)
    {
        if (premuto)
            return;
        premuto = true;
        toccoCheHaPremuto = tocco;
        eventoOnPress.Invoke();
        OnKeep(tocco);
    }

    /// <summary>
    /// The direction is the touch's offset from the centre over the reach, clamped to one; the
    /// knob follows the touch within the reach.
    /// </summary>
    public void OnKeep(Tocco tocco)
    {
        if (tocco != toccoCheHaPremuto)
            return;
        Vector3 offset = tocco.posizioneInWorld - centro;
        Vector2 spostamento = Vector2.ClampMagnitude(orientatoSuAsseY ? new Vector2(offset.x, offset.z) : new Vector2(offset.x, offset.y), raggio);
        direzione = spostamento / raggio;
        manopola.position = centro + Offset(spostamento * modificatoreManopola);
        eventoOnKeep.Invoke();
    }

    public void OnRelease(Tocco tocco)
    {
        if (tocco != toccoCheHaPremuto)
            return;
        premuto = false;
        toccoCheHaPremuto = null;
        direzione = Vector2.zero;
        eventoOnRelease.Invoke();
    }

    /// <summary>A plane offset in the world: on XZ when the stick lies on the Y axis, else on XY.</summary>
    Vector3 Offset(Vector2 spostamento)
    {
        return orientatoSuAsseY ? new Vector3(spostamento.x, 0, spostamento.y) : (Vector3)spostamento;
    }
}
