/*
 * Pushes the Rigidbody with a constant acceleration on every physics step, as a custom gravity.
 * The presets are one, two and three times 9.81 downward, and SetGravita sets any vector.
 */
using UnityEngine;

public class ApplicaForzaCostante : MonoBehaviour
{
    [Header("Attributi")]
    public Vector3 forzaDaAggiungere;

    [Header("Gravità")]
    [ButtonInspector]
    [SerializeField]
    bool inspector_bottone_11;

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_12;

    private Rigidbody myRigid;

    private void Start()
    {
        // FixedUpdate needs this reference, so the object must carry a Rigidbody.
        myRigid = GetComponent<Rigidbody>();
    }

    public void GravitaNormale()
    {
        forzaDaAggiungere = new Vector3(0, -9.81f, 0);
    }

    public void GravitaDoppia()
    {
        forzaDaAggiungere = new Vector3(0, -19.62f, 0);
    }

    public void GravitaTripla()
    {
        forzaDaAggiungere = new Vector3(0, -29.43f, 0);
    }

    public void SetGravita(Vector3 forzaDaAggiungere)
    {
        this.forzaDaAggiungere = forzaDaAggiungere;
    }

    private void FixedUpdate()
    {
        // Acceleration mode ignores mass, so every body falls alike.
        myRigid.AddForce(forzaDaAggiungere, ForceMode.Acceleration);
    }

    private void Reset()
    {
        myRigid = GetComponent<Rigidbody>();
    }
}
