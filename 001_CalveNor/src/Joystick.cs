using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;

public class Joystick : MonoBehaviour
{
    /// <summary>
    /// The input and drag fields are configured in the inspector; the touch handlers and update
    /// loop do nothing with them.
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

    void Start()
    {
    }
    
    void Update()
    {
    }
    
    public void OnPress(Tocco tocco)
    {
    }

    public void OnKeep(Tocco tocco)
    {
    }

    public void OnRelease(Tocco tocco)
    {
    }
}
