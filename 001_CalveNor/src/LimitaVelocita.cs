/*
 * Caps the speed of the object's Rigidbody or Rigidbody2D at velocitaMassima on every physics
 * step. One axis can be left out of the cap so that motion along it keeps its own speed. Start
 * decides which body to use. FixedUpdate reads its velocity, scales it down only when it is over
 * the limit, and writes it back.
 */
using UnityEngine;

public class LimitaVelocita : MonoBehaviour
{
    public float velocitaMassima;
    
    [SerializeField, ReadOnly]
    private float velocitaAttuale;

    [Header ("Assi da escludere")]
    public bool escludiX;
    public bool escludiY;
    public bool escludiZ;

    private Rigidbody myRigidbody;
    private Rigidbody2D myRigidbody2D;

    private bool is2D, is3D;

    bool HasAssiEscluse()
    {
        if (escludiX || escludiY || escludiZ)
            return true;
        else
            return false;
    }

    void Start()
    {
        // A 3D Rigidbody wins when both kinds are present. With neither, both flags stay false and
        // FixedUpdate does nothing.
        if (transform.GetComponent<Rigidbody>() != null)
        {
            myRigidbody = transform.GetComponent<Rigidbody>();
            is3D = true;
        }
        else if (transform.GetComponent<Rigidbody2D>() != null)
        {
            myRigidbody2D = transform.GetComponent<Rigidbody2D>();
            is2D = true;
        }
        else
        {
            is3D = false;
            is2D = false;
            return;
        }
    }

    void FixedUpdate()
    {
        if (is3D || is2D)
        {
            Vector3 velocita;
            if (is3D)
                velocita = myRigidbody.velocity;
            else
                velocita = myRigidbody2D.velocity;

            // Shown in the inspector as the full speed before any cap, with the excluded axis
            // included.
            velocitaAttuale = velocita.magnitude;

            if (HasAssiEscluse())
            {
                float controllo;

                // Only one axis is set aside even when several flags are on: X wins over Y, and Y
                // over Z.
                if (escludiX)
                {
                    controllo = velocita.x;
                    velocita.x = 0;
                }
                else if (escludiY)
                {
                    controllo = velocita.y;
                    velocita.y = 0;
                }
                else
                {
                    controllo = velocita.z;
                    velocita.z = 0;
                }

                // Example: velocity (3, 4, 10) with escludiZ and a limit of 2.5. Dropping z gives
                // (3, 4, 0) with magnitude 5, which scales to (1.5, 2, 0), and restoring z gives
                // (1.5, 2, 10).
                if (velocita.magnitude > velocitaMassima)
                {
                    velocita = velocita.normalized * velocitaMassima;

                    if (escludiX)
                    {
                        velocita.x = controllo;
                    }
                    else if (escludiY)
                    {
                        velocita.y = controllo;
                    }
                    else
                    {
                        velocita.z = controllo;
                    }
                    SetRigidbodyVelocity(velocita);
                }
            }
            else
            {
                if (velocita.magnitude > velocitaMassima)
                {
                    SetRigidbodyVelocity(velocita.normalized * velocitaMassima);
                }
            }
        }
    }

    /// <summary>
    /// For a 2D body the Vector3 is converted to a Vector2, which drops its z component.
    /// </summary>
    void SetRigidbodyVelocity (Vector3 velocita)
    {
        if (is3D)
            myRigidbody.velocity = velocita;
        else
            myRigidbody2D.velocity = velocita;
    }

    Vector3 GetRigidbodyVelocity()
    {
        if (is3D)
            return myRigidbody.velocity;
        else
            return myRigidbody2D.velocity;
    }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, setting a default cap
    /// of 40.
    /// </summary>
    void Reset ()
    {
        velocitaMassima = 40;
    }
}
