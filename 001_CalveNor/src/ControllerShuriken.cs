using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// Level controller for the shuriken minigame: builds the red and blue canes, then turns drag
/// gestures into throw targets.
/// </summary>
public class ControllerShuriken : ControllerLivello
{
    #region VARIABILI
    [Header("Shuriken")]
    public Camera telecamera;
    public Shuriken shuriken;
    public ShurikenCPU scriptCPU;

    [Header("Canna")]
    public float incrementoCanna;
    public Transform containerCanne;
    public Transform limiteDx;
    public Transform coordinataCanneBlu;
    public Transform coordinataCanneRosse;
    public GameObject prefabCannaBlu;
    public GameObject prefabCannaRossa;
    [HideInInspector] public List<CannaBamboo> listaCanneRosse;
    [HideInInspector] public List<CannaBamboo> listaCanneBlu;

    [Header("Mirini")]
    public GameObject mirinoRosso;
    public GameObject mirinoBlu;

    public ShurikenCPU GiocatorePlayerCPU => scriptCPU;
    #endregion

    #region START
    /// <summary>
    /// Takes the mode and the difficulty (base.Start, whose Inizializza starts the CPU) before the
    /// setup coroutine runs.
    /// </summary>
    public override void Start()
    {
        base.Start();
        StartCoroutine(CoroutineStart());
    }

    /// <summary>
    /// Only starts the CPU throw sequence, when the CPU plays; cane building happens separately in
    /// CoroutineStart.
    /// </summary>
    public override void Inizializza()
    {
        if (CPU)
            scriptCPU.Lancia();
    }

    private IEnumerator CoroutineStart()
    {
        // Waits one frame before touching the camera and parameters, so other Start methods have
        // run first.
        yield return null;

        telecamera.AttivaPostProcessing();

        // Qui imposto le variabili per sapere la coordinata X dei due container delle canne
        incrementoCanna = Parametri.instance.ParametroPerLivello(0, 62, 52f, Parametri.instance.TipoDeltaCanne);

        // Cane building is a coroutine because it yields between canes to stagger their entry.
        StartCoroutine(CostruisciCanne());
    }

    /// <summary>
    /// Builds a random number of cane pairs, between CanneMinime and CanneMassime inclusive; the +1
    /// is needed because the int overload of Random.Range excludes its maximum.
    /// </summary>
    private IEnumerator CostruisciCanne()
    {
        canTap = false;

        // Generazione randomica delle canne
        int quanteCanne = UnityEngine.Random.Range(Parametri.instance.CanneMinime, Parametri.instance.CanneMassime + 1);

        // Cane i starts incremento*i further out, so later canes slide in from further away.
        float incremento = this.incrementoCanna;

        // If CanneMinime is zero or less and the roll is zero, no canes are built and input is
        // enabled at once.
        for (int i = 0; i < quanteCanne; i++)
        {
            GameObject nuovaCanna = null;

            // Valuto prima le X
            float destroDx = (32 + (incremento * i) - 5.40f);
            // Mirror of destroDx. With incremento 10 and i 2: red starts at 32+20-5.40 = 46.6,
            // blue at -46.6.
            float destroSx = (-32 - (incremento * i) + 5.40f);

            // Aggiungo le rosse
            nuovaCanna = (GameObject)Instantiate(this.prefabCannaRossa, this.coordinataCanneRosse.position, Quaternion.identity);
            nuovaCanna.GetComponent<CannaBamboo>().controller = this;
            nuovaCanna.GetComponent<CannaBamboo>().colore = Giocatore.Rosso;
            // Parented before localPosition is set, so the X offset is measured in containerCanne
            // space.
            nuovaCanna.transform.SetParent(this.containerCanne);
            nuovaCanna.transform.localPosition = new Vector2(destroDx, nuovaCanna.transform.localPosition.y);
            this.listaCanneRosse.Add(nuovaCanna.GetComponent<CannaBamboo>());

            yield return null;

            // Slides to local X 0 keeping its Y; later canes take 0.005 s longer each, e.g. i=4
            // takes 0.07 s.
            nuovaCanna.transform.DOLocalMoveAndWait(new Vector2(0, nuovaCanna.transform.localPosition.y), 0.05f + (i * 0.005f));

            yield return null;

            // Aggiungo le blu
            nuovaCanna = (GameObject)Instantiate(this.prefabCannaBlu, this.coordinataCanneBlu.position, Quaternion.identity);
            nuovaCanna.GetComponent<CannaBamboo>().controller = this;
            nuovaCanna.GetComponent<CannaBamboo>().colore = Giocatore.Blu;
            nuovaCanna.transform.SetParent(this.containerCanne);
            nuovaCanna.transform.localPosition = new Vector2(destroSx, nuovaCanna.transform.localPosition.y);
            this.listaCanneBlu.Add(nuovaCanna.GetComponent<CannaBamboo>());

            yield return null;

            nuovaCanna.transform.DOLocalMoveAndWait(new Vector2(0, nuovaCanna.transform.localPosition.y), 0.05f + (i * 0.005f));

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.1f));
        }

        // Faccio entrare la CPU
        if (CPU == true)
        {
            // Difficulty is only given to the CPU when the game is not hotseat, leaving difficolta
            // unchanged in two-player games.
            scriptCPU.difficolta = difficoltaCalcolata;
        }

        // Input opens only after every cane has been spawned.
        canTap = true;
    }
    #endregion

    #region DRAG SHURIKEN
    /// <summary>
    /// Maps the drag delta to a throw target roughly between -1 and +1 of the camera size on each
    /// axis.
    /// </summary>
    public void OnDrag(Tocco tocco)
    {
        if (vinto == true)
        {
            return;
        }

        // Drags are ignored once the game is won or while input is closed.
        if (canTap == false)
        {
            return;
        }

        // Trasformo il vettore della differenza del tocco in un rapporto fra -1 e +1
        // Lo moltiplico x2 per allargare il range e poi sottraggo 1 per avere il negativo e il positivo

        // Esempio: se quanto mi sono spostato e' la meta' dello spazio utile, vuol dire che il mio rapporto e' 0.5
        // 0.5 x 2 = 1 - 1 = 0

        // Dallo spazio utile rimuovo il 5% della dimensione dello schermo
        // Oltre il limite assegno tout court il valore massimo

        float valoreX = ((tocco.Delta.x / (Screen.width - (Screen.width * 0.05f))) * 2f) - 1f;
        // Example: a 1000 px wide screen leaves 950 px usable; a 475 px drag gives 0.5*2-1 = 0.
        float valoreY = ((tocco.Delta.y / (Screen.height - (Screen.height * 0.05f))) * 2f) - 1f;

        float wPerdenti = tocco.Delta.x;
        float wLimite = ((Screen.width - (Screen.width * 0.05f))) - 10f;

        float limiteY = Screen.height - (Screen.height * 0.05f);

        // X and Y both clamp on the delta alone, in both directions.
        if (wPerdenti >= wLimite)
            valoreX = 1f;

        if (wPerdenti <= -wLimite)
            valoreX = -1f;

        if (tocco.Delta.y >= limiteY)
            valoreY = 1f;

        if (tocco.Delta.y <= -limiteY)
            valoreY = -1f;

        if (shuriken.giocatore == Giocatore.Rosso)
            shuriken.LanciaCPU(telecamera.ScreenToWorldPoint(new Vector2(valoreX * telecamera.pixelWidth, valoreY * telecamera.pixelHeight + 50)));
        else
            shuriken.LanciaCPU(telecamera.ScreenToWorldPoint(new Vector2(valoreX * telecamera.pixelWidth, valoreY * telecamera.pixelHeight + 50)));
    }
    #endregion

    #region CANNE
    /// <summary>
    /// A cut cane scores for the thrower, the other player. Once a side has no cane standing, the
    /// canes left on the other side go, and a new set is built for both once the shuriken is
    /// caught (so that the throw does not cut it too), unless the point won.
    /// </summary>
    public void CannaTagliata(Giocatore coloreCanna)
    {
        List<CannaBamboo> listaCanne = coloreCanna == Giocatore.Rosso ? listaCanneRosse : listaCanneBlu;
        listaCanne.RemoveAll(canna => canna == null || canna.tagliata);

        if (AumentaPunteggioGiocatore(coloreCanna.Inverso()))
            return;

        if (listaCanne.Count == 0)
        {
            foreach (CannaBamboo canna in listaCanneRosse.Concat(listaCanneBlu))
                if (canna != null)
                    Destroy(canna.gameObject);
            listaCanneRosse.Clear();
            listaCanneBlu.Clear();

            StartCoroutine(RicostruisciCanne());
        }

        IEnumerator RicostruisciCanne()
        {
            yield return new WaitUntil(() => shuriken.isRaccolto);
            yield return CostruisciCanne();
        }
    }

    /// <summary>
    /// Shows or hides the two players' sights.
    /// </summary>
    public void VisualizzaCoppiaMirini(bool rosso, bool blu)
    {
        mirinoRosso.SetActive(rosso);
        mirinoBlu.SetActive(blu);
    }
    #endregion
}
