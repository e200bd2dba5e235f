/*
 * Fires a UnityEvent, or a SendMessage call to this GameObject when usaSendMessage is set, from
 * Start when onStart is set, and starts the AspettaUnPoPrimaDiEseguirel coroutine on each enable
 * when onEnable is set.
 */
using UnityEngine;
using UnityEngine.Events;
using AdvancedInspector;

/**
* Utilizza questo script se vuoi eseguire un evento con un determinato tempo
**/
public partial class EventoTrigger : MonoBehaviour
{
    [Tooltip("Indico se il l'eventocominciaprimadellafinedelprimaframe")]
    public bool onStart = true;
    [Tooltip("Se 0 esegue immediatamente, utilizza se vuoi fare un tempo dopo")]
    public bool onEnable = false;
    [Tooltip("Utilizzo sendMessage")]
    public bool usaSendMessage = false;
    [EnableIf("usaSendMessage")]
    public string sendMessage;
    [Tooltip("Evento da eseguire")]
    public UnityEvent evento;
    [SerializeField, ButtonInspector]
    private bool inspector_bottone_17;

    #region Implementazione
    void Start()
    {
        if (onStart)
            ChiamaEvento();
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            // Stops any coroutine this component started earlier, so repeated enables keep only
            // one pending run.
            StopAllCoroutines();
            StartCoroutine(AspettaUnPoPrimaDiEseguirel());
        }
    }

    public void ChiamaEvento()
    {
        if (usaSendMessage)
        {
            try
            {
                // DontRequireReceiver avoids an error when no component has the named method; any
                // exception reaching the catch is printed and not rethrown.
                gameObject.SendMessage(sendMessage, SendMessageOptions.DontRequireReceiver);
            } catch
            {
                print("evento non eseguito");
            }
        } else
        {
            evento.Invoke();
        }
    }
    #endregion
}
