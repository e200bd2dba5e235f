using UnityEngine;

public class Scudo : MonoBehaviour
{
    public NavePirata nave;
    public Giocatore giocatore;

    public Transform puntoDiNonRitornoPalla;

    public Giocatore Colpito()
    {
        // Shield particles play only for a human ship, or for any ship when CPUvsCPU is on.
        if (nave != null && (nave.CPU == false || nave.controller.CPUvsCPU == true))
            Partita.Instance.particelleScudo[nave == nave.controller.naveRossa ? 0 : 1].Play();

        gameObject.tag = "Colpita";

        // Returns the player assigned to this shield, which is the CPU for a CPU ship.
        return giocatore;
    }
}
