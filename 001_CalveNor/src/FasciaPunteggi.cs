/*
 * Drives the score band for the red and blue players. It shows or hides the band, its dots and its
 * exit button, and writes both totals from controller.punteggio into the two texts.
 */
using TMPro;
using UnityEngine;

public class FasciaPunteggi : MonoBehaviour
{
    public Controller controller;
    public TMP_Text scrittaPuntiRosso;
    public TMP_Text scrittaPuntiBlu;
    public GameObject immagineGiocatoreRosso;
    public GameObject immagineGiocatoreBlu;
    public GameObject pallini;
    public GameObject tastoUscita;

    /// <summary>
    /// Shows the band with the totals.
    /// </summary>
    public void AttivaFascia()
    {
        gameObject.SetActive(true);
        // Fills both texts as soon as the band appears, since Punto rewrites both totals whichever
        // player it is given.
        Punto(Giocatore.ROSSO);
    }

    public void DisattivaFascia() => gameObject.SetActive(false);

    public void AttivaPallini() => pallini.SetActive(true);

    public void DisattivaPallini() => pallini.SetActive(false);

    /// <summary>
    /// The exit button in place of the dots.
    /// </summary>
    public void AttivaTastoUscita()
    {
        tastoUscita.SetActive(true);
        pallini.SetActive(false);
    }

    /// <summary>
    /// Unlike AttivaTastoUscita, this leaves the dots showing next to the button.
    /// </summary>
    public void AttivaTastoUscitaPallini()
    {
        tastoUscita.SetActive(true);
        pallini.SetActive(true);
    }

    /// <summary>
    /// Each call reads the controller's current totals and rewrites both texts, whichever player
    /// scored.
    /// </summary>
    public void Punto(Giocatore giocatore)
    {
        scrittaPuntiRosso.text = controller.punteggio.Get()[Giocatore.rosso].ToString();
        scrittaPuntiBlu.text = controller.punteggio.Get()[Giocatore.blu].ToString();
    }
}
