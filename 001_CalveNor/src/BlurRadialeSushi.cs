/*
 * Widens the speed-blur sprite as scriptRotazione's speed rises.
 */
using UnityEngine;

public class BlurRadialeSushi : MonoBehaviour
{ 
    public Rotazione scriptRotazione;
    public SpriteRenderer spriteEffettoVelocita;
    public float rotazioneMinimaPerEffetto;
    public float rotazioneMassimaPerEffetto;

    public void Update()
    {
        // The speed is mapped to 0–1 between the two thresholds, so the scale goes from 1 to 1.2.
        // For example, min 2, max 6 and speed 4 give 1.1.
        float valore = Mathf.Clamp01((Mathf.Abs(scriptRotazione.velocitaPerRotazione) - rotazioneMinimaPerEffetto) / (rotazioneMassimaPerEffetto - rotazioneMinimaPerEffetto));
        spriteEffettoVelocita.transform.localScale = new Vector3(1f + valore / 5f, 1f + valore / 5f, 1f);
    }
}
