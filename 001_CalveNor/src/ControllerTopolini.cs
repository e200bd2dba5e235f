using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SKUnityToolkit;
using DG.Tweening;

/// <summary>
/// Mice level: a cheese timer fills and then opens the scoring area, and cat paws strike after
/// random intervals.
/// </summary>
public class ControllerTopolini : ControllerLivello
{
    [Header("Intervallo casuale in secondi nel quale sale la zampa")]
    public Vector2 intervalloTimerZampe = new Vector2(0, 0);
    public float tempoMatchPerDifficoltaMassima = 3;

    public float sogliaFormaggio = 2.0f;

    public AudioClip suonoFormaggioSpawnato;

    public GameObject containerZampe;
    [ReadOnly] public float progressoMatch;
    public Box areaFormaggio;
    public Topolino topoRosso;
    public Topolino topoBlu;
    public ZampaGatto[] zampe;
    public FormaggioTopolini formaggio;

    private float timerZampa;
    private float timerDifficoltaMassima;
    private float sogliaTimerZampa;
    private float timerFormaggio;

    /// <summary>The coins on the track, which a point sends to a mouse; none unless the scene lays some.</summary>
    public List<MoneteTopolini> listaMonete = new List<MoneteTopolini>();
    /// <summary>The path of the paws that the mice do not hurry past (a path to try the paws on); none by default.</summary>
    public int pathTest = -1;

    private Dictionary<int, CasellaZampa> caselle;

    /// <summary>The game is over: no more points, paws or cheese.</summary>
    bool isMorte => vinto;

    /// <summary>After tempoMatchPerDifficoltaMassima seconds of play the cheese fills and the paws come faster.</summary>
    bool isDifficoltaMassima => timerDifficoltaMassima >= tempoMatchPerDifficoltaMassima;

    /// <summary>The slot of each paw over the track, by its index in zampe.</summary>
    public Dictionary<int, CasellaZampa> caselleZampe => caselle ??= Enumerable.Range(0, zampe.Length).ToDictionary(i => i, i => new CasellaZampa { giocatore = this, manicaId = i, zampaGatto = zampe[i] });

    /// <summary>The slots whose paw has come in and not yet struck.</summary>
    public Dictionary<int, CasellaZampa> caselleZampePieni => caselleZampe.Where(casella => casella.Value.zampaGatto.isOccupata).ToDictionary(casella => casella.Key, casella => casella.Value);

    /// <summary>The cat is the level: its sleeves are the paws' slots.</summary>
    public Dictionary<int, CasellaZampa> maniche => caselleZampe;

    public override void Start()
    {
        base.Start();
    }

    public override void Inizializza()
    {

        base.Inizializza();
        PrendiSogliaZampa();
        timerFormaggio = sogliaFormaggio;
    }

    public bool IsFormaggioAttivo()
    {
        // Zero or negative means the cheese phase has started; the area is open from the cheese's
        // coming out until a mouse takes it.
        return timerFormaggio <= 0 && areaFormaggio.enabled;
    }

    public void Punto(Giocatore giocatore)
    {
        if (isMorte)
            return;

        areaFormaggio.enabled = false;
        formaggio.ombra.position = areaFormaggio.transform.position;
        AumentaPunteggioGiocatore(giocatore);
        // The cheese is taken: the next one fills from the start.
        timerFormaggio = sogliaFormaggio;

        // Giocatore.Giocatore scores like Arancia. With no coins on the track the point is all.
        if ((giocatore == Giocatore.Arancia) || (giocatore == Giocatore.Giocatore))
        {
            if (listaMonete.Count == 0)
            {
                Debug.Log("No monete sulla pista" + listaMonete.Count);
                return;
            }

            topoBlu.Smaschera();
            topoRosso.Morte();

            foreach (MoneteTopolini moneta in listaMonete)
            {
                moneta.GetComponent<BoxCollider2D>().enabled = false;
                // The tag and the disabled collider stop won coins from being picked up again.
                moneta.tag = "MonetaVinta";
                moneta.transform.GetChild(1).gameObject.SetActive(false);
                moneta.transform.DOMove(topoBlu.transform.position, 0.75f);
            }
        }
        else
        {
            if (listaMonete.Count == 0)
            {
                Debug.Log("No monete sulla pista" + listaMonete.Count);
                return;
            }
            topoBlu.Morte();
            topoRosso.Smaschera();

            foreach (MoneteTopolini moneta in listaMonete)
            {
                moneta.GetComponent<BoxCollider2D>().enabled = false;
                moneta.tag = "MonetaPersa";
                moneta.transform.GetChild(1).gameObject.SetActive(false);
                moneta.transform.DOMove(topoRosso.transform.position, 0.75f);
            }
        }

    }

    void Update()
    {
        if (isMorte)
            return;

        if (timerFormaggio > 0)
        {
            if (isDifficoltaMassima)
            {
                progressoMatch += 0.2f * Time.deltaTime;
                // At maximum difficulty the cheese fills six times as fast, 3 units per second
                // instead of 0.5. With sogliaFormaggio 2 that takes about 0.67 s instead of 4 s.
                timerFormaggio -= 3.0f * Time.deltaTime;
            }
            else
            {
                progressoMatch += 0.1f * Time.deltaTime;
                timerFormaggio -= 0.5f * Time.deltaTime;
            }

            // Clamping to exactly 0 lets the else branch run the spawn once.
            if (timerFormaggio < 0)
                timerFormaggio = 0;

            ScriptUI.instance.cambiaSliderFormaggio(timerFormaggio / sogliaFormaggio);
        }
        else
        {
            if (timerFormaggio == 0)
            {
                areaFormaggio.enabled = true;
                formaggio.mesh.gameObject.layer = 0;
                foreach (Transform child in formaggio.mesh.transform)
                {
                    child.gameObject.layer = 0;
                }
                formaggio.mesh.GetComponent<Animation>().Play();
                SKAudio.Play(suonoFormaggioSpawnato);
                // -70 starts the active phase, which counts back up to 0 at 1 per second. The
                // slider expression goes from about -0.33 at -70 (the slider shows 0 until -10) to
                // about 0.83 at 0.
                timerFormaggio = -70;
            }

            ScriptUI.instance.cambiaSliderFormaggio(1 - ((timerFormaggio + 10) * -1 / 60f));
            timerFormaggio += 1 * Time.deltaTime;
        }


        if (isDifficoltaMassima)
            timerDifficoltaMassima += Time.deltaTime * 3;
        else
            timerDifficoltaMassima += Time.deltaTime;

        if (timerZampa > sogliaTimerZampa)
        {
            PrendiSogliaZampa();
            EntraZampa();
        }
        else
        {
            timerZampa += Time.deltaTime;
        }

    }

    private void PrendiSogliaZampa()
    {
        if (isDifficoltaMassima)
        {
            // Maximum difficulty makes paw intervals ten times shorter.
            sogliaTimerZampa = Random.Range(intervalloTimerZampe.x, intervalloTimerZampe.y) / 10;
        }
        else
        {
            sogliaTimerZampa = Random.Range(intervalloTimerZampe.x, intervalloTimerZampe.y);
        }

    }

    public void EntraZampa()
    {
        if (zampe.Length < 1)
            return;

        int indexEntrante = Random.Range(0, zampe.Length);

        for (int i = 0; i < zampe.Length; i++)
        {
            // No paw enters while another is visible or while either mouse's ball is inactive.
            if ((zampe[i].controlMesh.activeInHierarchy) || (!topoRosso.controllerController.palloneAttivo) || (!topoBlu.controllerController.palloneAttivo))
            {
                return;
            }
        }

        Vector3 posizioneBambino = zampe[indexEntrante].bambino.transform.position;
        // Fixed z, presumably so the outro draws in front.
        posizioneBambino.z = -90;
        zampe[indexEntrante].entraOutro.PlayTimeline();
        zampe[indexEntrante].entraOutro.transform.localScale = new Vector3(0.5f / ScriptUI.instance.scalaPallone, 0.3f / ScriptUI.instance.scalaPallone, 1);

        if (topoRosso.transform.position.x < posizioneBambino.x)
            topoRosso.Entra();

        if (topoBlu.transform.position.x < posizioneBambino.x)
            topoBlu.Entra();


        // The timer restarts at a random value up to intervalloTimerZampe.x, so the next wait is
        // shorter than the full threshold.
        if (isDifficoltaMassima)
            timerZampa = Random.Range(0, intervalloTimerZampe.x) / 10;
        else
            timerZampa = Random.Range(0, intervalloTimerZampe.x);
    }

    /// <summary>
    /// A paw caught the mouse, which goes: its player's side is out of play, so that no paw comes
    /// in, until its player's next mouse comes back (GiocatoreTopolini.Spezza).
    /// </summary>
    public void Muori(Topolino topo)
    {
        topo.controllerController.palloneAttivo = false;
    }

}
