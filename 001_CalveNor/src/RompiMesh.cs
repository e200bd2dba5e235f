/*
 * Replaces an intact object with a prepared broken version whose direct children are the pieces.
 * The piece and Rigidbody arrays are filled in the editor, on Reset or through the inspector
 * buttons, and must be rebuilt after oggettoRotto's children change. Rompi hides the intact
 * object, shows the broken one and copies this object's local transform onto each piece,
 * optionally giving each Rigidbody an upward velocity. The Collision overload logs and pauses the
 * editor, breaks the object, then pushes the pieces with an explosion force centred on the first
 * contact point.
 */
using System.Collections.Generic;
using UnityEngine;

public class RompiMesh : MonoBehaviour
{
    [Header("Settaggi"), NoLabel]
    public GameObject oggettoIntegro;
    [Header("Referenze"), NoLabel]
    public Transform oggettoRotto;
    [SerializeField, Space, HeaderStackable("Test")]
    private bool inspector_header_25;
    [SerializeField, ButtonInspector(nameof(RompiInspector), "Rompi")]
    private bool inspector_bottone_18;
    [SerializeField, Space, HeaderStackable("Pezzi")]
    private bool inspector_header_215;
    [SerializeField, ButtonInspector(nameof(PulisciPezzi), "Pulisci pezzi")]
    private bool inspector_bottone_128;
    [SerializeField, Space, HeaderStackable("Referenze")]
    private bool inspector_header_2115;
    [SerializeField, ButtonInspector(nameof(PrendiReferences), "Prendi references")]
    private bool inspector_bottone_13;

    [SerializeField, Header("References da non toccare")]
    private GameObject[] pezzi;
    /// <summary>
    /// Parallel to pezzi by index; an entry is null where a piece has no Rigidbody, which is why
    /// the loops skip nulls.
    /// </summary>
    [SerializeField]
    private Rigidbody[] pezziRigidbody;
    [SerializeField, HeaderStackable("Selezione"), Space]
    private bool inspector_header_43;
    [SerializeField, ButtonInspector(nameof(SelezionaPezzi), "Prendi pezzi")]
    private bool inspector_bottone_134;

    // --------------------------------------------------

    private void Reset()
    {
        SelezionaPezzi();
    }

    private void SelezionaPezzi()
    {
        PulisciPezzi();
        PrendiReferences();
    }

    private void PulisciPezzi()
    {
        pezzi = new GameObject[0];
        pezziRigidbody = new Rigidbody[0];
    }

    private GameObject[] PrendiChildren()
    {
        List<GameObject> pezziAttuali = new List<GameObject>();

        if (oggettoRotto == null)
        {
            // Without a broken object, both arrays end up empty.
            return pezziAttuali.ToArray();
        }

        // Iterating a Transform visits only its direct children, not deeper descendants.
        foreach (Transform pezzo in oggettoRotto)
        {
            pezziAttuali.Add(pezzo.gameObject);
        }

        return pezziAttuali.ToArray();
    }

    private void PrendiReferences()
    {
        pezzi = PrendiChildren();

        pezziRigidbody = new Rigidbody[pezzi.Length];

        for (int i = 0; i < pezzi.Length; i++)
        {
            pezziRigidbody[i] = pezzi[i].GetComponent<Rigidbody>();
        }
    }

    private void RompiInspector()
    {
        Rompi();
    }


    public void Rompi(bool esplodi = false)
    {
        // Both references are required; otherwise the call does nothing.
        if (oggettoIntegro && oggettoRotto)
        {
            oggettoIntegro.SetActive(false);
            oggettoRotto.gameObject.SetActive(true);
            // Pieces get this object's local position, rotation and scale, not its world values.
            CopiaTransform();
            if (esplodi)
            {
                foreach (Rigidbody pezzoRigidbody in pezziRigidbody)
                {
                    if (pezzoRigidbody == null) continue;
                    pezzoRigidbody.velocity = new Vector3(0f, 2.1f, 0f);
                }
            }
        }
    }

    public void Rompi(Collision collisione)
    {
        Debug.Log($"Collisione con {collisione.gameObject.name}");
        Debug.Break();
        Rompi(false);

        // GetContact(0) needs at least one contact point.
        Vector3 centroCollisione = collisione.GetContact(0).point;

        // The loop includes contact 0 itself at distance 0, so the radius ends as the farthest
        // contact from the first: contacts 0, 0.3 and 0.5 away give 0.5.
        float massimaDistanza = float.MinValue;

        for (int i = 0; i < collisione.contactCount; i++)
        {
            float distanzaInCorso = (centroCollisione - collisione.GetContact(i).point).modulo();

            if (distanzaInCorso > massimaDistanza)
            {
                massimaDistanza = distanzaInCorso;
            }
        }

        foreach (Rigidbody pezzoRigidbody in pezziRigidbody)
        {
            if (pezzoRigidbody == null) continue;
            // Force is ten times the impulse size; the centre passed in is the first contact point,
            // with an upward modifier of 5.
            pezzoRigidbody.AddExplosionForce(collisione.impulse.modulo() * 10f, centroCollisione, massimaDistanza, 5f);
        }
    }

    private void CopiaTransform()
    {
        for (int i = 0; i < pezzi.Length; i++)
        {
            pezzi[i].transform.localPosition = transform.localPosition;
            pezzi[i].transform.localRotation = transform.localRotation;
            pezzi[i].transform.localScale = transform.localScale;
        }
    }
}
