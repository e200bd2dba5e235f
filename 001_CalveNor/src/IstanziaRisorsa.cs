/*
 * Loads a prefab from Resources by name and spawns it at this object's position. It tracks one
 * instance, which Istanzia replaces and Distruggi removes.
 */
using TMPro;
using UnityEngine;

public class IstanziaRisorsa : MonoBehaviour
{
    public string nomeRisorsa;
    [ReadOnly] public GameObject oggettoIstanziato;

    [ButtonInspector] [SerializeField] private bool inspector_bottone_10;
    [ButtonInspector] [SerializeField] private bool inspector_bottone_11;

    public void Istanzia() {
        if (oggettoIstanziato != null) Destroy(oggettoIstanziato);
        // Resources.Load takes paths without an extension, so "Enemies/Orc.prefab" becomes
        // "Enemies/Orc".
        string nomeRisorsaFixata = nomeRisorsa.Replace(".prefab", "");
        GameObject risorsa = Resources.Load(nomeRisorsaFixata) as GameObject;
        oggettoIstanziato = Instantiate(risorsa, transform.position, Quaternion.identity);
    }

    public void Distruggi() {
        if (oggettoIstanziato != null) Destroy(oggettoIstanziato);
    }
}
