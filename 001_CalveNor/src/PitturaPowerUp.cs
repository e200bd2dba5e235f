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
        tipoPowerUp = TipoPowerUp.Velocita;
        spriteRenderer.sprite = spriteVelocita;
    }

    private void CreaIngrandimento()
    {
        tipoPowerUp = TipoPowerUp.Ingrandimento;
        spriteRenderer.sprite = spriteIngrandimento;
    }

    private void CreaBomba()
    {
        tipoPowerUp = TipoPowerUp.Bomba;
        spriteRenderer.sprite = spriteBomba;
    }

    /// <summary>
    /// The power-up of that type comes onto the field at a random point of its box's area, with the
    /// box (whose trigger the rollers run into) around it.
    /// </summary>
    public void Crea(TipoPowerUp tipo)
    {
        controller = Livello.Istanza.GetComponent<ControllerPittura>();
        if (spriteRenderer == null) spriteRenderer = gameObject.AddComponent<SpriteRenderer>();

        switch (tipo)
        {
            case TipoPowerUp.Velocita: CreaVelocita(); break;
            case TipoPowerUp.Ingrandimento: CreaIngrandimento(); break;
            case TipoPowerUp.Bomba: CreaBomba(); break;
        }

        Box box = controller.boxPowerUp;
        Vector3 punto = box.Random();
        transform.position = new Vector3(punto.x, punto.y, transform.position.z);
        box.transform.position = new Vector3(punto.x, punto.y, box.transform.position.z);
        box.gameObject.SetActive(true);

        attivo = true;
        controller.powerUpInCampo = true;
        AudioManager.Instance.Play(suonoCreato);
    }

    /// <summary>
    /// The player whose roller ran into the box takes the power-up: speed or size for a while (one
    /// taken again while it lasts starts its time over), or a paint bomb at once. The power-up and
    /// its box leave the field, and the next one can come.
    /// </summary>
    public void Raccolto(Giocatore giocatore)
    {
        if (!attivo) return;
        attivo = false;
        controller.powerUpInCampo = false;
        controller.boxPowerUp.gameObject.SetActive(false);

        RulloPittura rullo = (giocatore == Giocatore.ROSSO ? controller.rulloRosso : controller.rulloBlu).GetComponent<RulloPittura>();
        switch (tipoPowerUp)
        {
            case TipoPowerUp.Velocita:
                rullo.timerVelocita = 0;
                rullo.MettiPowerUpVelocita();
                AudioManager.Instance.Play(suonoVelocita);
                break;
            case TipoPowerUp.Ingrandimento:
                rullo.timerIngrandimento = 0;
                if (!rullo.powerUpIngrandimento) rullo.MettiPowerUpIngrandimento();
                AudioManager.Instance.Play(suonoIngrandimento);
                break;
            case TipoPowerUp.Bomba:
                rullo.PowerUpBomba();
                AudioManager.Instance.Play(suonoBomba);
                break;
        }

        Destroy(gameObject);
    }
}
