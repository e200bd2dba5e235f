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
    /// <summary>
    /// Seconds the exit toast stays on screen, as an Android short toast.
    /// </summary>
    private const float durataToastUscita = 2f;

    public override void Awake()
    {
        base.Awake();
        menuWebView = (MenuWebView)menu.Find(m => m is MenuWebView);
        interazioneAttiva = true;
    }

    /// <summary>
    /// The back button closes the screen that is open, when it allows it; on the menu it shows
    /// the exit toast, and pressed again while the toast shows it quits.
    /// </summary>
    private void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || !interazioneAttiva || isInGioco)
            return;
        MenuInterfaccia aperto = menuAperto != null && menuAperto.gameObject.activeInHierarchy ? menuAperto : menu.Find(m => m.gameObject.activeInHierarchy);
        if (aperto != null)
        {
            if (aperto.canUseBackButton)
            {
                ImpostaMenuAperto(null);
                aperto.Chiudi();
            }
        }
        else if (IsToastUscitaAttivo())
        {
            Application.Quit();
        }
        else
        {
            CompariToastUscita();
        }
    }

    /// <summary>
    /// Only one screen is open at a time: the one open before leaves.
    /// </summary>
    public void ImpostaMenuAperto(MenuInterfaccia menu)
    {
        if (menuAperto != null && menu != null && menuAperto != menu && menuAperto.gameObject.activeInHierarchy)
            menuAperto.Esci();
        menuAperto = menu;
        tipoMenuAperto = menu != null ? menu.tipoMenu : TipoMenu.ScrollView;
    }

    private void Apri(MenuInterfaccia menu)
    {
        ImpostaMenuAperto(menu);
        menu.Entra();
    }

    public void ApriMenuSuggerimenti()
    {
        Apri(menuSuggerimenti);
    }

    public void ApriMenuOpzioni()
    {
        Apri(menuOpzioni);
    }

    public void OpenMenuTutorialVideo()
    {
        Apri(menuTutorialVideo);
    }

    public void OpenMenuWebViewPrivacyPolicy()
    {
        Apri(menuWebView);
        menuWebView.InitializePrivacyPolicy();
        menuWebView.ShowWebView();
    }

    public void OpenMenuWebViewTerms()
    {
        Apri(menuWebView);
        menuWebView.InitializeTerms();
        menuWebView.ShowWebView();
    }

    /// <summary>
    /// Being a coroutine, this must be started with StartCoroutine or yielded from another
    /// coroutine; calling it directly does nothing.
    /// </summary>
    public IEnumerator OpenAndWaitForMenuStartCo()
    {
        Apri(menuStart);
        yield return new WaitWhile(() => menuStart.gameObject.activeInHierarchy);
        if (menuAperto == menuStart)
            ImpostaMenuAperto(null);
    }

    /// <summary>
    /// Jindoblu barks his thanks.
    /// </summary>
    public void PulsanteJindobluTiRingrazia()
    {
        if (AudioManager.Instance != null)
            AudioManager.Instance.Play(suonoAbbaio);
    }

    /// <summary>
    /// While the menu takes no input, the interceptor covers it.
    /// </summary>
    public void SetInterazioneAttiva(bool valore)
    {
        interazioneAttiva = valore;
        intercettatore.SetActive(!valore);
    }

    public void SetSfondoAttivo(bool valore)
    {
        canvasScrollView.enabled = valore;
    }

    public void CompariToastUscita()
    {
        isToastExitAttivo = true;
        toastUscita.SetActive(true);
        StartCoroutine(NascondiToastUscita());
    }

    private IEnumerator NascondiToastUscita()
    {
        yield return new WaitForSecondsRealtime(durataToastUscita);
        isToastExitAttivo = false;
        toastUscita.SetActive(false);
    }

    private bool IsToastUscitaAttivo()
    {
        return isToastExitAttivo;
    }
    #endregion
    #endregion
}
