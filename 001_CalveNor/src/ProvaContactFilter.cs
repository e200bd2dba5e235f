/*
 * Logs each frame in which any collider on the chosen layers overlaps a circle of radius raggio
 * around this object.
 */
using UnityEngine;

public class ProvaContactFilter : MonoBehaviour
{
    public LayerMask layer;
    public float raggio;

    // Update is called once per frame
    void Update()
    {
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, raggio,layer);
        if (colliders.Length != 0)
        {
            Debug.Log("COLLISIONE");
        }
    }
}
