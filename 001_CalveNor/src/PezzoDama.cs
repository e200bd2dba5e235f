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
    }

    public void Deseleziona()
    {
    }

    public void SegnaComeObbligatorio()
    {
    }

    public void RimuoviSelezioneObbligatoria()
    {
    }

    public void Promuovi()
    {
    }

    public void Muori()
    {
    }
}
