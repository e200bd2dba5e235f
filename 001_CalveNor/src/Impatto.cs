/*
 * Plays an impact effect: Play starts the Attiva animation, CambiaColore tints every slice sprite,
 * and SetSortingLayer orders the whole group against other sprites.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Impatto : MonoBehaviour
{
    public TipoImpatto tipoImpatto;

    public Animation animazione;
    public SpriteRenderer [] spicchi;
    public SortingGroup sortingGroup;

    private bool isPlaying;

    [SerializeField, ButtonInspector("escludiBottone16", "Seleziona vfx_impatto_colata")]
    private bool inspector_bottone_16;

    public void Play()
    {
        isPlaying = true;
        animazione.Play("Attiva");

        // The timer reads the length of animazione.clip, so a 1 s clip clears isPlaying at 0.9 s.
        // Invoke finds AnimazioneConclusa by its name string, so renaming that method breaks the
        // call.
        Invoke("AnimazioneConclusa", animazione.clip.length - 0.1f);
    }

    public void CambiaColore(Color colore)
    {
        foreach (SpriteRenderer spriteRenderer in spicchi)
        {
            spriteRenderer.color = colore;
        }
    }

    void AnimazioneConclusa()
    {
        isPlaying = false;

    }

    public void SetSortingLayer(int numero)
    {
        sortingGroup.sortingOrder = numero;
    }
}
