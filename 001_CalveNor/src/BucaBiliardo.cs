using UnityEngine;

public class BucaBiliardo : MonoBehaviour
{
    public ControllerPool controllerPool;


    /// <summary>
    /// Unity calls this only if one of the two colliders is a trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Only a ball's own body drops: the white ball's touch area is a trigger around it.
        PallaBilliardo palla = collider.GetComponent<PallaBilliardo>();
        if (collider.isTrigger || !palla)
            return;

        // The ball stops and leaves the table's contacts; LanciaPalla turns its collider back on.
        collider.enabled = false;
        collider.attachedRigidbody.velocity = Vector2.zero;
        collider.attachedRigidbody.angularVelocity = 0;
        controllerPool.PallaInBuca(palla.tipo, palla.gameObject, transform);
    }
}
