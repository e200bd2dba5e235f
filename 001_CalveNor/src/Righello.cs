/*
 * Measures the distance between two transforms, in the editor as well as in play mode. Each Update
 * recomputes misura from the world positions of uno and due, rounds it through Filtrato and scales
 * it by modificatore, then formats it into testoMisura. OnValidate calls Update so inspector edits
 * show at once. Inizializza, run from the inspector button, puts a Sfera with the chosen radius
 * and colour on each endpoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

[ExecuteInEditMode]
public class Righello : MonoBehaviour
{
    [ReadOnly]
    public float misura;

    [Header("Impostazioni")]
    public bool mostraCoordinate;
    public float raggioSfere;
    public Color coloreLinea;
    public Color coloreSfere;
    [Range(0, 3)]
    public int cifreDecimali;
    [Tooltip("Serve per funzionare con valori diversi dal metro")]
    public float modificatore;

    public Transform uno;
    public Transform due;

    private float oldMisura;
    private string testoMisura;
    [SerializeField, ButtonInspector(nameof(Inizializza), "Inizializza")]
    private bool inspector_bottone_17;

    // --------------------------------------------------

    private void Inizializza()
    {
        if (uno)
        {
            if (raggioSfere > 0f)
            {
                // Spheres are only configured when raggioSfere is positive; a zero radius leaves
                // the endpoints untouched.
                Sfera sfera = uno.GetComponentOrForcedInstance<Sfera>();
                sfera.SetRaggio(raggioSfere);
                sfera.SetColore(coloreSfere);
            }
        }
        if (due)
        {
            if (raggioSfere > 0f)
            {
                Sfera sfera = due.GetComponentOrForcedInstance<Sfera>();
                sfera.SetRaggio(raggioSfere);
                sfera.SetColore(coloreSfere);
            }
        }
    }

    // --------------------------------------------------

    private void Update()
    {
        if (uno && due)
        {
            // The axis check uses local positions while the distance uses world positions; if all
            // three local axes match, misura is 0.
            for (int i = 0; i < 3; i++)
            {
                if (uno.localPosition[i] != due.localPosition[i])
                {
                    int effettivoDecimali = cifreDecimali;
                    if (effettivoDecimali > 0)
                    {
                        // One extra digit is passed when decimals are requested: cifreDecimali 2
                        // passes 3, while 0 passes 0.
                        effettivoDecimali += 1;
                    }
                    misura = (uno.position - due.position).magnitude.Filtrato(effettivoDecimali) * modificatore;
                    break;
                }
                else
                {
                    misura = 0f;
                }
            }
        }
        else
        {
            misura = 0f;
        }

        AggiornaScritta();
    }

    private void AggiornaScritta()
    {
        testoMisura = $"{misura} meters";
    }

    // --------------------------------------------------

    private void OnValidate()
    {
        Update();
    }
}
