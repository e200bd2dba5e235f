using UnityEngine;

public class PitturaPowerUp : MonoBehaviour
{
    /// <summary>
    /// Values are picked at random by index in ControllerPittura.CompariPowerUp, so the order here
    /// decides which index gives which type.
    /// </summary>
    public enum TipoPowerUp
    {
        Velocita,
        Ingrandimento,
        Bomba,
    }

    public TipoPowerUp tipoPowerUp;

    public bool attivo;
    [Header("Riferimenti")]
    public ControllerPittura controller;
    public SpriteRenderer spriteRenderer;
    public Sprite spriteVelocita;
    public Sprite spriteIngrandimento;
    public Sprite spriteBomba;
    public AudioClip suonoVelocita;
    public AudioClip suonoIngrandimento;
    public AudioClip suonoBomba;
    public AudioClip suonoCreato;

    #region Editor
    [ButtonInspector][SerializeField] private bool inspector_bottone_16;
    [ButtonInspector][SerializeField] private bool inspector_bottone_12;
    [ButtonInspector][SerializeField] private bool inspector_bottone_143;
    #endregion

    private void CreaVelocita()
    {

    }

    private void CreaIngrandimento()
    {

    }

    private void CreaBomba()
    {

    }

    public void Crea(TipoPowerUp tipo)
    {

    }

    public void Raccolto(Giocatore giocatore)
    {

    }
}
