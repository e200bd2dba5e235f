/*
 * Swaps the sprite on a SpriteRenderer, either picking a random entry from listaSprite or stepping
 * through it in order. Start and OnEnable trigger changes according to their flags. In cycle mode
 * indiceAttuale remembers the last shown index, so each re-enable advances one step, or restarts
 * from indiceIniziale when specificaInizio is set.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomSpriteCasuale : MonoBehaviour
{
    [Header("Cosa fare?")]
    [EnableIf("useSpriteRenderer", true)]
    public bool onStart;
    [EnableIf("useSpriteRenderer", true)]
    public bool onEnable;
    [Space, TooltipStackable("Vuoi che disabilitando e abilitando di nuovo, rientri nella logica del ciclo completo?")]
    public bool specificaInizio;
    [RangeStackable(0, nameof(GetLunghezzaListaSprite), 0), EnableIf("onEnable", true)]
    public int indiceIniziale;
    [Space][Tooltip("Ad ogni chiamata incrementa l'indice, quando hai finito di scorrere ricomincia dal primo sprite.")]
    public bool ciclo;

    [Header("Miscellanea")]
    public SpriteRenderer spriteRenderer;
    [Reordable]
    public Sprite[] listaSprite;

    private int cambiEffettuati;
    private int indiceAttuale;

    // --------------------------------------------------

    private int GetLunghezzaListaSprite()
    {
        // Returns the last valid index, used as the inspector range and the clamp limit; it is -1
        // for an empty list.
        return listaSprite.Length - 1;
    }

    // --------------------------------------------------

    private void Start()
    {
        if (onStart) CambiaSprite();
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            if (ciclo == false)
            {
                CambiaSprite();
            }
            else
            {
                if (!specificaInizio)
                {
                    // Wraps around: with 3 sprites and indiceAttuale 2, (2 + 1) % 3 shows index 0.
                    // The first enable shows index 1, because indiceAttuale starts at 0.
                    Cambia((indiceAttuale + 1) % listaSprite.Length);
                }
                else
                {
                    indiceAttuale = indiceIniziale - 1;
                    // Out-of-range values are written back clamped, so 5 with 3 sprites becomes 2.
                    indiceIniziale = Mathf.Clamp(indiceIniziale, 0, GetLunghezzaListaSprite());
                    Cambia(indiceIniziale);
                }
            }
        }
    }

    // --------------------------------------------------

    public void CambiaSprite()
    {
        // Integer Random.Range excludes its upper bound, so any index from 0 to Length - 1 can
        // come up, repeats included.
        Cambia(Random.Range(0, listaSprite.Length));
        cambiEffettuati++;
    }

    private void Cambia(int indice)
    {
        SpriteRenderer effettivoRenderer = spriteRenderer;
        effettivoRenderer.sprite = listaSprite[indice];
        indiceAttuale = indice;
    }

    // --------------------------------------------------

    private void Reset()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
}
