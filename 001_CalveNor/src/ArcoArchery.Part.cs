using UnityEngine;

public partial class ArcoArchery
{
    /// <summary>
    /// The most, in degrees, that a CPU's shot goes off its aim, at the lowest difficulty; none at
    /// the highest.
    /// </summary>
    const float erroreMassimoCPU = 30f;

    /// <summary>
    /// The player who draws this bow.
    /// </summary>
    public GiocatoreArchery giocatoreControllato => giocatore;

    /// <summary>
    /// Whether the angle lies between the least and the greatest, both included.
    /// </summary>
    bool DifferenzaMinimaMassima(float valore, float minimo, float massimo)
    {
        return valore - minimo >= 0 && massimo - valore >= 0;
    }

    /// <summary>
    /// Whether a shot at that point of the world goes forward from the bow (along its local X).
    /// </summary>
    bool TiroConsentito(Vector3 traguardo)
    {
        return Vector2.Dot(traguardo - transform.position, transform.right) > 0;
    }

    /// <summary>
    /// The CPU's bow, held drawn to caricamento and aimed along direzione (from the bow), every
    /// frame: once tempoCooldownCPU has gone by since its last shot and an arrow is nocked, it lets
    /// go, its tilt turning the arrow toward direzione, off by up to erroreMassimoCPU degrees at the
    /// lowest difficulty.
    /// </summary>
    void onMouseInputThrow(Vector3 direzione, float caricamento)
    {
        this.caricamento = caricamento;
        timerCooldownCPU += Time.deltaTime;
        if (timerCooldownCPU < tempoCooldownCPU || frecciaIncoccata == null || isSpawnandoFreccia)
            return;

        timerCooldownCPU = 0;
        float errore = erroreMassimoCPU * (1 - controller.difficoltaCalcolata);
        inclinazione = Mathf.Clamp(Vector2.SignedAngle(transform.right, direzione) + Random.Range(-errore, errore), -75, 75);
        LanciaFreccia();
    }

    /// <summary>
    /// The shot arrow has left the string: the bow readies its next one, which comes after its
    /// cooldown.
    /// </summary>
    public void Pop()
    {
        SpawnaFreccia();
    }
}
