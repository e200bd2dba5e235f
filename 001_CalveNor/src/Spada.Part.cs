using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public partial class Spada
{
    [Header("Lancio")]
    public float velocitaLancio;
    [HideInInspector]
    public bool lanciata;

    private bool rottaSegnalata;

    /// <summary>
    /// The tip pokes out and back (the mesh punched), then alFinire, if given.
    /// </summary>
    public IEnumerator AnimationPunta(Action alFinire)
    {
        Vector3 scala = mesh.localScale;
        mesh.DOPunchScale(Vector3.one * 0.2f, 0.25f, 1, 0f);
        yield return new WaitForSeconds(0.25f);
        mesh.localScale = scala;
        alFinire?.Invoke();
    }

    /// <summary>
    /// Where a finger is down on this sword's half of the screen (red's the lower one).
    /// </summary>
    private bool DitoSullaMeta(out Vector2 posizione)
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && (touch.position.y < Screen.height / 2f) == (giocatore.id == 1))
            {
                posizione = touch.position;
                return true;
            }
        }
        posizione = Vector2.zero;
        return false;
    }

    /// <summary>
    /// The screen point the sword follows: its player's finger, or with none its own point, so it
    /// stays.
    /// </summary>
    private Vector3 PosizioneDito()
    {
        return DitoSullaMeta(out Vector2 posizione) ? (Vector3)posizione : Camera.main.WorldToScreenPoint(myTrans.position);
    }

    /// <summary>
    /// A drawn sword swiped by its player is thrown the way of the swipe.
    /// </summary>
    public void OnSwipe(Tocco tocco)
    {
        if (controllerSpade.livelloFinito != null || SharedReferences.in_pausa || isRotta || lanciata || !presa || giocatore.id != tocco.giocatore.id)
            return;
        Lancia(tocco.swipe.posizioneB - tocco.swipe.posizioneA);
    }

    /// <summary>
    /// Flies off that way at velocitaLancio with its blade's collider on, the tip ahead; its player
    /// gets the next sword.
    /// </summary>
    public void Lancia(Vector2 direzione)
    {
        lanciata = true;
        if (giocatore.id == 1)
            controllerSpade.LanciaSpadaRossa();
        else
            controllerSpade.LanciaSpadaBlu();
        direzione.Normalize();
        transform.rotation = Quaternion.FromToRotation(giocatore.id == 1 ? Vector3.up : Vector3.down, direzione);
        GetComponent<Rigidbody2D>().velocity = direzione * velocitaLancio;
        controllerSpade.suoniSwish.Play();
        controllerSpade.ProssimaSpada(giocatore);
    }

    private void LateUpdate()
    {
        if (isRotta)
        {
            // A broken sword stops where it broke and the controller clears it.
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            if (!rottaSegnalata)
            {
                rottaSegnalata = true;
                controllerSpade.SpadaRotta(this);
            }
            return;
        }
        if (lanciata)
        {
            if (Mathf.Abs(transform.position.x) > 10f || Mathf.Abs(transform.position.y) > 8f)
                Destroy(gameObject);
            return;
        }
        // A drawn sword let go without a swipe goes back to following its player's finger, once
        // no finger is down on its half.
        if (presa && interactable && !DitoSullaMeta(out _))
            presa = false;
    }
}
