using TMPro;
using UnityEngine;

public class FasciaPunteggi : MonoBehaviour
{
    public Controller controller;
    public TMP_Text scrittaPuntiRosso;
    public TMP_Text scrittaPuntiBlu;
    public GameObject immagineGiocatoreRosso;
    public GameObject immagineGiocatoreBlu;

    /// <summary>
    /// The giocatore argument is not used; both scores are rewritten on every point.
    /// </summary>
    public void Punto(Giocatore giocatore)
    {
        scrittaPuntiRosso.text = controller.punteggio.Get()[Giocatore.rosso].ToString();
        scrittaPuntiBlu.text = controller.punteggio.Get()[Giocatore.blu].ToString();
    }
}
