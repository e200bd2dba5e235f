/*
 * Keeps the label upright every frame while the ball rolls.
 */
using UnityEngine;

public class PallaOtto : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public Transform scritta;

    private void Update()
    {
        scritta.rotation=Quaternion.identity;
    }
}
