/*
 * Passes Unity's renderer visibility callbacks on to two events set in the inspector: one for when
 * a camera starts to see the renderer, one for when no camera does.
 */
using UnityEngine;
using UnityEngine.Events;

public class VisibileCallback : MonoBehaviour
{
    [Header("Evento quando diventa visible")]
    public UnityEvent eventoOnVisible;
    [Header("Evento quando non è più visibile .. evento one-shot. Verrà resettato a ogni nuova attivazione (attivazione del gameobject, non di questo componente!")]
    public UnityEvent eventoOnInvisible;


    private void OnBecameVisible()
    {
        eventoOnVisible.Invoke();
    }
    private void OnBecameInvisible()
    {
        eventoOnInvisible.Invoke();
    }

}
