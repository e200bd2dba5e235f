/*
 * Holds myTransform at the world rotation it had in Start, restoring it every LateUpdate so
 * rotation inherited or applied during Update is undone.
 */
using UnityEngine;

public class BloccaRotazione : MonoBehaviour
{
    public Transform myTransform;

    private Quaternion rotazioneIniziale;

    private void Start()
    {
        rotazioneIniziale = myTransform.rotation;
    }

    private void LateUpdate()
    {
        myTransform.rotation = rotazioneIniziale;
    }

     private void Reset()
    {
        myTransform = transform;
    }
}
