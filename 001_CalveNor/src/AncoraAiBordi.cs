/*
 * Pins the object's world position to one edge of the camera's view, moving it along a single axis
 * only and keeping the other two coordinates. Posiziona does the work; Awake runs it once when
 * onStart is set, and Update runs it every frame when onUpdate is set, in the editor as well as in
 * play. After each placement, the callback gets the transform.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AncoraAiBordi : MonoBehaviour
{
    public Camera telecamera;

    [Space(10)]
    [Header("Attributi")]
    public bool onStart;
    [Tooltip("Se attivo il metodo viene eseguito in Update + il metodo setRicorsivo viene eseguito in ogni figlio attraverso SendMessage. Attivare solo se sensato!")]
    public UnityEventTransform callbackPosizionato;

    [Header("Aggiornamento in Update")]
    public bool onUpdate;

    [Header("Vincoli")]
    [Label("Up")]
    public bool up;
    [Label("Down")]
    public bool down;
    [Label("Right")]
    public bool right;
    [Label("Left")]
    public bool left;

    [Header("Offset")]
    public Vector3 offset;

    private void Awake()
    {
        if (onStart)
        {
            Posiziona();
        }
    }

    private void Update()
    {
        if (onUpdate)
        {
            Posiziona();
        }
    }

    public void Posiziona()
    {
        // With no camera it returns before the callback, so nothing is notified.
        if (telecamera == null)
        {
            return;
        }

        Vector3 posizione;

        // Only the first set flag is applied, in the order up, down, right, left. With no flag
        // set, the position stays put but the callback still fires.
        if (up)
        {
            // Viewport y 1 is the top edge, so the viewport x passed here does not matter. For
            // example, an orthographic camera at y 0 with size 5 puts the object at y 5.
            posizione = new Vector3(transform.position.x, telecamera.ViewportToWorldPoint(new Vector3(1, 1, telecamera.nearClipPlane)).y, transform.position.z);
            transform.position = posizione;
        }
        else if (down)
        {
            posizione = new Vector3(transform.position.x, telecamera.ViewportToWorldPoint(new Vector3(1, 0, telecamera.nearClipPlane)).y, transform.position.z);
            transform.position = posizione;
        }
        else if (right)
        {
            posizione = new Vector3(telecamera.ViewportToWorldPoint(new Vector3(1, 0, telecamera.nearClipPlane)).x, transform.position.y, transform.position.z);
            transform.position = posizione;
        }
        else if (left)
        {
            posizione = new Vector3(telecamera.ViewportToWorldPoint(new Vector3(0, 0, telecamera.nearClipPlane)).x, transform.position.y, transform.position.z);
            transform.position = posizione;
        }

        if (callbackPosizionato != null)
        {
            callbackPosizionato.Invoke(transform);
            callbackPosizionato.applicaRicorsivamente(transform);
        }
    }

    private void Reset()
    {
        // Fills in the main camera when the component is added or reset in the editor.
        telecamera = Camera.main;
    }
}
