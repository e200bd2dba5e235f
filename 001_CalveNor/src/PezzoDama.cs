using UnityEngine;

/// <summary>
/// Checkers piece holding its owner, colours and king state.
/// </summary>
public class PezzoDama : MonoBehaviour
{
    public Giocatore giocatore;

    public Color coloreRosso;
    public Color coloreBlu;

    public SpriteRenderer sprite;
    public GameObject corona;
    public GameObject selettore;

    public bool isKing;
    public bool puoMangiare;
    public bool puoMuoversi;

    public void Seleziona()
    {
        selettore.SetActive(true);
    }

    public void Deseleziona()
    {
        // A piece that must capture stays marked.
        selettore.SetActive(puoMangiare);
    }

    public void SegnaComeObbligatorio()
    {
        puoMangiare = true;
        selettore.SetActive(true);
    }

    public void RimuoviSelezioneObbligatoria()
    {
        puoMangiare = false;
        selettore.SetActive(false);
    }

    public void Promuovi()
    {
        isKing = true;
        corona.SetActive(true);
    }

    public void Muori()
    {
        // Off the board, back to the pool as a plain man for its next use.
        isKing = false;
        corona.SetActive(false);
        RimuoviSelezioneObbligatoria();
        gameObject.SetActive(false);
    }
}
