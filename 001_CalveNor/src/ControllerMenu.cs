using System.Collections;
using System.Collections.Generic;
using CalveNor.TwoPlayers.Menus;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One shared instance through the Singleton base, so menu state is kept in a single place.
/// </summary>
public class ControllerMenu : Singleton<ControllerMenu>
{
    [SerializeField, ReadOnly, Header("Runtime Variables")] TipoMenu tipoMenuAperto;
    [SerializeField, ReadOnly] MenuInterfaccia menuAperto;

    [Header("Stati menu"), ReadOnly] public bool interazioneAttiva;
    [ReadOnly] public bool isInGioco;
    [ReadOnly] public bool isToastExitAttivo;

    /// <summary>
    /// Prefab references assigned in the inspector; the private menus below are not.
    /// </summary>
    [Header("Prefabs Menu di Gioco")] public MenuInterfaccia menuGiocoSelezionato;
    public MenuInterfaccia menuSelettoreDifficolta;
    public MenuInterfaccia menuOpzioni;
    public MenuInterfaccia menuSuggerimenti;
    public MenuInterfaccia menuTutorialVideo;
    [Header("Sound function")]
    public AudioClip suonoAbbaio;
    public GameObject intercettatore;

    public Canvas canvasScrollView;

    public GameObject toastUscita;


    public MenuStart menuStart;
    private MenuWebView menuWebView;

    /// <summary>
    /// Every screen of the menu; each adds itself.
    /// </summary>
    public List<MenuInterfaccia> menu = new List<MenuInterfaccia>();

    /// <summary>
    /// The game the screens show, and what they reach through it.
    /// </summary>
    [ReadOnly] public Gioco giocoCorrente;
    public AdManager scriptAdsInGioco => AdManager.Instance;
    public Controller scriptModalitàGioco => Controller.Instance;
    public ControllerMenu scriptUIManagerGlobale => this;

    public MenuInterfaccia PrendiInterfaccia(TipoMenu tipo) => menu.Find(m => m.tipoMenu == tipo);

    /// <summary>
    /// Puts the menu back as it is at launch: no screen open, out of any game, taking input.
    /// </summary>
    public void Carica()
    {
        menuAperto = null;
        isInGioco = false;
        interazioneAttiva = true;
    }

    /// <summary>
    /// Starts the game being played again, by loading its scene anew.
    /// </summary>
    public void ResetScenaAttiva()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    #region Funzioni
    #region NomiGlobali
    public override void Awake()
    {
    }

    private void Update()
    {
    }

    public void ImpostaMenuAperto(MenuInterfaccia menu)
    {
    }

    public void ApriMenuSuggerimenti()
    {
    }

    public void ApriMenuOpzioni()
    {
    }

    public void OpenMenuTutorialVideo()
    {
    }

    public void OpenMenuWebViewPrivacyPolicy()
    {
    }

    public void OpenMenuWebViewTerms()
    {
    }

    /// <summary>
    /// Being a coroutine, this must be started with StartCoroutine or yielded from another
    /// coroutine; calling it directly does nothing.
    /// </summary>
    public IEnumerator OpenAndWaitForMenuStartCo()
    {
        yield break;
    }

    public void PulsanteJindobluTiRingrazia()
    {
    }

    public void SetInterazioneAttiva(bool valore)
    {
    }

    public void SetSfondoAttivo(bool valore)
    {
    }
    public void CompariToastUscita()
    {
    }

    private bool IsToastUscitaAttivo()
    {
        return false;
    }
    #endregion
    #endregion
}
