using UnityEngine;

public class BucaBiliardo : MonoBehaviour
{
    public ControllerPool controllerPool;


    /// <summary>
    /// Unity calls this only if one of the two colliders is a trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {

    }
}
