/*
 * Waits delayInizializzazione seconds of real time, which Time.timeScale does not affect, then
 * gives bottone the current EventSystem's selection.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class InizializzaEventSystem : MonoBehaviour
{
    public GameObject bottone;
    public float delayInizializzazione;

    IEnumerator Start()
    {
        yield return new WaitForSecondsRealtime(delayInizializzazione);

        EventSystem.current.SetSelectedGameObject(bottone);
    }
}
