/*
 * Keeps one persistent controller that outlives scene loads and sits between the game menu and the
 * separate mini-game scenes. Awake restores the remove-ads status, turning it off when a stored
 * subscription date has passed, and reloads the saved win totals. Start initializes the ad and
 * event services, counts the launch and shows the menu. SelezionaScena loads a game scene, and
 * ChiudiScena later reports the game, may show an interstitial and restores the menu through
 * CloseSceneCo. During play the scenes call Punto, Vittoria and Turno, which share the vinto flag
 * and switch the red and blue turn and victory indicators, while the remaining methods move the
 * score and exit groups between fixed heights and toggle the scroll-view mask.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.CalveNor.TwoPlayers.Services;
using Firebase.RemoteConfig;
using CalveNor.TwoPlayers.Models;
using MiniJSON;
using SKUnityToolkit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using Attribute = System.Attribute;

public partial class Controller : Singleton<Controller>
{
		[Header("badboy")]
		[ToggleBottone]
		public bool CPU = false;
		[EnableIf(nameof(CPU))]
		public Difficolta impostazioneDifficolta = Difficolta.Normal;
		[SerializeField][LineHorizontalStackable] private bool inspector_lineaOrizzontale_62;
		[Header("Opzioni")]
		public bool removeAds;
		[Tooltip("quanti secondi devono passare prima di mostrare un nuovo annuncio")] public float secondiPerMostrarePubblicita = 30f;
		[Space]
		public int vittorieRosse = 0;
		public int vittorieBlu = 0;
		/// <summary>
		/// Keeps the count read in Awake; Start saves this value plus one, so the field stays one
		/// behind the stored pref for the whole session.
		/// </summary>
		[ReadOnly] public int accensioni = 0; // conta per quante volte abbiamo avviato
		public float volumeMusica = 0.75f;
		
		[Header("Canvas GameObject")]
		public ControllerMenu controllerMenu;
		public GameObject UI;
		public GameObject UI_gruppoPunteggio;
		public GameObject UI_gruppoUscita;
		public RectTransform posizionePunteggioInAlto;
		public RectTransform posizionePunteggioInBasso;
		public RectTransform posizionePunteggioInCentro;
		public RectTransform posizioneEsciInAlto;
		public RectTransform posizioneEsciInBasso;
		public RectTransform posizioneEsciInCentro;
		public TMP_Text scrittaPuntiROSSO;
		public TMP_Text scrittaPuntiBLU;
		public GameObject turnoGiocatoreRosso;
		public GameObject turnoGiocatoreRossoBlocco;
		public GameObject turnoGiocatoreBlu;
		public GameObject turnoGiocatoreBluBlocco;
		public GameObject vittoriaBlu;
		public GameObject vittoriaRossa;
		public RectMask2D mascheraScrollView;
		public AudioSource suonoVittoria;
		public Cooldown cooldown;
		public FasciaPunteggi fasciaPunteggi;
		
		public GameObject loader;
		private GameObject loading = null;
		
		public GameObject pulsanteRimuoviAd;
		public GameObject pulsanteGrazieDellAcquisto;
		public UnityEvent callbackScenaChiusa;
		public GameObject toastUscita;
		public GameObject menuScrollView;
		public GameObject menuOpzioni;
		public GameObject menuSuggerimento;
		public GameObject menuGiocoSelezionato;
		public CrossPromotion crossPromotion;
		public GameObject scrollViewLogo;
		public TopBar topBar;
		[Header("Spazio giochi")]
		public MenuGiocoSelezionato scriptMenuGiocoSelezionato;
		public Color coloreRosso;
		public Color coloreBlu;
		/// <summary>
		/// Holds menuScrollView while the menu shows; AttivaScenaSelezionata, AttivaLoader,
		/// DisattivaLoader and MostraUIPunteggio activate or hide whatever object it holds.
		/// </summary>
		[ReadOnly] public GameObject scenaAttiva;
		[ReadOnly] public Gioco giocoSelezionato = Gioco.coin;
		public GameObject menu;
		[SerializeField]
		[ButtonInspector(nameof(AttivaMenu),null,40f)]
		private bool inspector_bottone_43;

		/// <summary>
		/// Subtracted in OnEnterGame from the remove-ads modal deadline count to get the session
		/// difference that is reported.
		/// </summary>
		private int previousSessionCountOnEnterGame;
		
		private bool shouldShowAd = true;
		[SerializeField]
		[ReadOnly]
		private float timerAd;
		/// <summary>
		/// Set one second after Vittoria and cleared when a scene opens or closes; while set, Punto
		/// removes points instead of awarding them and Vittoria ignores further calls.
		/// </summary>
		[ReadOnly] public bool vinto;
		/// <summary>
		/// True from AttivaScenaSelezionata until CloseSceneCo; while true, AttivaLoader and
		/// DisattivaLoader leave the active state of scenaAttiva alone.
		/// </summary>
		private bool isLoadingScena=false;
		private float playStartedAt;
		/// <summary>
		/// Filled by GiocoPlayerVSCPU, for example Difficolta.Normal becomes "normal"; "unknown"
		/// remains until then.
		/// </summary>
		private string trackingDifficulty = "unknown";
		private string trackingPlayType = "unknown";
		private bool trackingInitialized;

		/// <summary>
		/// Reads the saved totals rather than the fields, so points taken off vittorieRosse or
		/// vittorieBlu after a win do not lower it.
		/// </summary>
		public int vittorieTotali => PlayerPrefs.GetInt("punteggioRossoTotale") + PlayerPrefs.GetInt("punteggioBluTotale");


		/// <summary>
		/// Player one maps to red and player two to blue; any other Giocatore value gets white.
		/// </summary>
		public Color PrendiColoreGiocatore(Giocatore giocatore)
		{
				if (giocatore == Giocatore.Uno)
				{
						return coloreRosso;
				} else if (giocatore == Giocatore.Due) {
						return coloreBlu;
				}
				return Color.white;
		}
		
		public override void Awake()
		{
				PS.Logs.Log.Info("Game started");
				// Runs as a coroutine, so Awake goes on without waiting for the consent flow to
				// finish.
				StartCoroutine(TrackStartConsentCo());
				// Non so perchè
				Screen.orientation = ScreenOrientation.Portrait;
				base.Awake();
				// Keeps this object, the menu and the score UI alive across every
				// SceneManager.LoadScene call made by SelezionaScena.
				DontDestroyOnLoad(gameObject);

				// Enum.Parse ignores case here and throws if GameInformation.VERSIONE_GIOCO names
				// no member of VersioneDelGioco.
				int versioneDelGioco = (int)Enum.Parse(typeof(VersioneDelGioco), GameInformation.VERSIONE_GIOCO, true);
				
				// The stored purchase status sets removeAds first; the returned SKU decides
				// whether an expiry date must still be checked.
				var (removeAdsPurchaseStatus, removeAdsSku) = RemoveAdsManagerUtils.GetRemoveAdsPurchaseStatus();
				removeAds = removeAdsPurchaseStatus;
				if (removeAdsSku == IAPManager.IAP_SKU_INAPP_OLD_SUB)
				{
						//controlla il tempo di scadenza e se è scaduto allora diventa false removeAds
						var expirationDate = PlayerPrefsUtills.GetRemoveAdsSubscriptionExpirationDate();
						// A missing or empty date keeps the purchased status; otherwise a date
						// earlier than now turns ads back on.
						if (!string.IsNullOrEmpty(expirationDate))
						{
								if (DateTime.Parse(expirationDate) < DateTime.Now)
								{
										removeAds = false;
								}
						}
				}
				else if (removeAdsSku == IAPManager.IAP_SKU_INAPP_NEW_SUB)
				{
						var expirationDate = PlayerPrefsUtills.GetRemoveAdsSubscriptionExpirationDate();
						if (!string.IsNullOrEmpty(expirationDate))
						{
								// For the newer subscription an expired date also rewrites the
								// saved purchase: the one-time-buy key is deleted and the
								// purchased SKU pref is set to the old subscription's value.
								if (DateTime.Parse(expirationDate) < DateTime.Now)
								{
										PlayerPrefs.DeleteKey(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PRODUCT_ONT_TIME_BUY);
										PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU, IAPManager.IAP_SKU_INAPP_OLD_SUB);
										removeAds = false;
								}
						}
				}

				// The menu state is reloaded only when a punteggioMenu key was saved earlier.
				if (PlayerPrefs.HasKey("punteggioMenu"))
				{
						controllerMenu.Carica();
				}
				vittorieRosse = PlayerPrefs.GetInt("punteggioRossoTotale", 0);
				vittorieBlu = PlayerPrefs.GetInt("punteggioBluTotale", 0);
				accensioni = PlayerPrefs.GetInt("accensioni", 0);
		}

		/// <summary>
		/// Unity runs an IEnumerator Start as a coroutine, but this one ends in its first frame
		/// through yield break.
		/// </summary>
		public IEnumerator Start()
		{
				SmartAdManager.Instance.Initialize();
				EventManager.Instance.Initialize();

				bool noNetwork = Application.internetReachability == NetworkReachability.NotReachable;
				PS.Logs.Log.Info("NetworkReachability: {0}, connectionStatus: {1}", Application.internetReachability, noNetwork);
				
				PlayerPrefs.SetInt("accensioni", accensioni + 1);
				PlayerPrefs.Save();

				// cpu defaults to 1 when it was never saved; the events below use the same default
				// for remaining_level.
				int cpuStrength = PlayerPrefs.GetInt("cpu", 1);
				// Local flag, separate from the field set in Awake: true for any nonzero stored
				// purchased SKU, and used only to decide whether
				// VuoleIlPulsanteDiRimozioneAddVisibile is called below.
				var removeAds = (PlayerPrefs.GetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU) != 0);
				
				EventManager.Instance.Send("app_remove_cpu_strength", new Dictionary<string, object> {{"cpu_strength", cpuStrength}});
				EventManager.Instance.Send("app_accensioni", new Dictionary<string, object> {{"app_accensioni", accensioni + 1}});
				
				
				LoadingPresenter.Instance.DisableLoadingScreen();
				bool vuoleRemoveAd = PlayerPrefs.GetInt("vuoleRemoveAd", 0) == 1;
				pulsanteGrazieDellAcquisto.SetActive(vuoleRemoveAd);
				
				turnoGiocatoreRosso.SetActive(true);
				if (vuoleRemoveAd)
				{
						// Bisogna crearlo e distruggerlo perchè altrimenti l'adattatore dell'app non riesce a registrare l'acquisto
						SKAppRater.Rater rater = new SKAppRater.Rater();
						rater.TryShow();
						GameObject.Destroy(rater);
				}

				
				crossPromotion.LoadJson();
				if (removeAds)
				{
						// A failure there is logged with its message and stack trace, so Start
						// still reaches the menu setup that follows.
						try
						{
								VuoleIlPulsanteDiRimozioneAddVisibile();
						} catch (Exception e)
						{
								PS.Logs.Log.Error("Doesn't want to remove ads");
								PS.Logs.Log.Error(e.Message);
								PS.Logs.Log.Error(e.StackTrace);
						}
				}
				// scenaAttiva must point at menuScrollView before MostraUIPunteggio, which
				// activates whatever object it holds.
				this.scenaAttiva = this.menuScrollView;
				MettiUIEsciInBasso();
				MettiUIPunteggioInAlto();
				MostraUIPunteggio();
				AttivaMenu(TipoMenuUI.Completo);
				yield break;
		}
		
		/// <summary>
		/// Waits for the consent use case; tracking is initialized and start_consent_shown is sent
		/// only when the result reports that consent was shown, tagged with the type of its last
		/// showing.
		/// </summary>
		private IEnumerator TrackStartConsentCo()
		{
				ObtainConsentUseCase consentUseCase = new ObtainConsentUseCase();
				yield return StartCoroutine(consentUseCase.Execute());

				if (!consentUseCase.Result.IsShowed())
				{
						yield break;
				}

				yield return StartCoroutine(InitializeTrackingCo());

				EventManager.Instance.Send(
						"start_consent_shown",
						new Dictionary<string, object>
						{
								{ "app_start_consent_type", consentUseCase.Result.LastShowingType }
						}
				);
		}

		/// <summary>
		/// Locale data first, then the account manager, strictly in sequence; trackingInitialized
		/// turns true only after both coroutines complete.
		/// </summary>
		private IEnumerator InitializeTrackingCo()
		{
				yield return StartCoroutine(LocaleDataUtils.InitializeCo());
				yield return StartCoroutine(PS.Welneto.User.AccountManager.InitializeCo());

				trackingInitialized = true;
		}
		
		internal void OpenAppTransparencyPopup()
		{
		}
		
		/// <summary>
		/// Saves the start time from the log clock, keeps Time.time in playStartedAt and loads the
		/// chosen game's scene with the loader shown right after the request, so it covers the
		/// frames until the load completes. A Gioco value without a case loads nothing but still
		/// runs AttivaScenaSelezionata.
		/// </summary>
		public void SelezionaScena(Gioco gioco)
		{
				PlayerPrefs.SetFloat("tempo_inizio_partita", (float)PS.Logs.Log.Time);

				this.scriptMenuGiocoSelezionato.ResetSpaghetti();
				playStartedAt = Time.time;
				giocoSelezionato = gioco;
				switch (gioco)
				{
						case Gioco.pong:
								SceneManager.LoadScene(GameInformation.Pong2DMultiplayer_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.tris:
								SceneManager.LoadScene(GameInformation.Tris_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.espana: 
								SceneManager.LoadScene(GameInformation.Espana_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.coppia: 
								SceneManager.LoadScene(GameInformation.Coppia_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.tic_tac_toe:
								SceneManager.LoadScene(GameInformation.TicTacToe_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.tombola: 
								SceneManager.LoadScene(GameInformation.Tombola_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.coin: 
								SceneManager.LoadScene(GameInformation.Coin_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.ballsorting:
								SceneManager.LoadScene(GameInformation.BallSort_ScenaID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.gomoku:
								SceneManager.LoadScene(GameInformation.Gomoku_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.dabble:
								SceneManager.LoadScene(GameInformation.Dabble_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.dama_italiana:
								SceneManager.LoadScene(GameInformation.DamaItaliana_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.filler:
								SceneManager.LoadScene(GameInformation.Filler_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.spaceHockey:
								SceneManager.LoadScene(GameInformation.Hockey_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.mini_golf:
								SceneManager.LoadScene(GameInformation.Golf_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.cappotto:
								SceneManager.LoadScene(GameInformation.Cappotto_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
						case Gioco.runner:
								SceneManager.LoadScene(GameInformation.Runner_SceneID);
								this.AttivaLoaderImmediatamente();
								break;
				}
				// Runs for every game right after the load request, so the menu and indicators are
				// reset while the new scene is still loading.
				AttivaScenaSelezionata();
		}

		/// <summary>
		/// Sends game_mode with cpu level 0, clears CPU and reopens the game saved under
		/// ultimogioco, or value 1 when nothing was saved.
		/// </summary>
		public void GiocoPlayerVSPlayer()
		{
				EventManager.Instance.Send("game_mode", new Dictionary<string, object>()
				{
						{"game_type", "2_player"},
						{"cpu_level", 0}
				});
				
				this.CPU = false;
				PlayerPrefs.SetInt("GiocoControCPU", 0);
				this.giocoSelezionato = (Gioco)PlayerPrefs.GetInt("ultimogioco",1);
				this.SelezionaScena(this.giocoSelezionato);
				this.scriptMenuGiocoSelezionato.ResetSpaghetti();
		}

		/// <summary>
		/// Records the difficulty name and play type for tracking only; impostazioneDifficolta is
		/// not assigned here.
		/// </summary>
		public void GiocoPlayerVSCPU(Difficolta difficolta)
		{
				trackingDifficulty = difficolta.ToString().ToLowerInvariant();
				trackingPlayType = "player_vs_cpu";
				SetCPU(true);
		}
		
		/// <summary>
		/// Follows the same steps as GiocoPlayerVSPlayer without its game_mode event: saves the
		/// flag as 1 or 0 under GiocoControCPU, then reopens the last saved game.
		/// </summary>
		public void SetCPU(bool cpu)
		{
			this.CPU = cpu;
			PlayerPrefs.SetInt("GiocoControCPU", CPU ? 1 : 0);
			this.giocoSelezionato = (Gioco)PlayerPrefs.GetInt("ultimogioco",1);
			this.SelezionaScena(this.giocoSelezionato);
			this.scriptMenuGiocoSelezionato.ResetSpaghetti();
		}
		
		/// <summary>
		/// Hides the menu and both victory banners, leaves only the red blocked indicator on, then
		/// activates scenaAttiva.
		/// </summary>
		public void AttivaScenaSelezionata()
		{
				isLoadingScena = true;
				this.vinto = false;
				this.menu.SetActive(false);
				this.vittoriaBlu.SetActive(false);
				this.vittoriaRossa.SetActive(false);
				this.turnoGiocatoreRosso.SetActive(false);
				this.turnoGiocatoreRossoBlocco.SetActive(true);
				this.turnoGiocatoreBlu.SetActive(false);
				this.turnoGiocatoreBluBlocco.SetActive(false);

				this.scenaAttiva.SetActive(true);
		}

		/// <summary>
		/// Reports the finished game, then passes CloseSceneCo the interstitial decision taken now
		/// from the app-open deadline.
		/// </summary>
		public void ChiudiScena()
		{
				EventManager.Instance.Send("game_finished", new Dictionary<string, object>()
				{
						{"game", giocoSelezionato.ToString()},
						{"time_spent", CalculaTempoConsumato()},
						{"is_cpu_selected", CPU},
						{"remaining_level", PlayerPrefs.GetInt("cpu", 1)},
				});
				StartCoroutine(CloseSceneCo(UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd.HasDeadlineArrived()));
		}

		/// <summary>
		/// When showAd is true it shows the interstitial, shifts the deadline and waits until the
		/// ad is no longer showing before restoring the menu; otherwise it checks the deadline
		/// again and shows the ad without waiting if it has arrived meanwhile.
		/// </summary>
		private IEnumerator CloseSceneCo(bool showAd)
		{
				DisattivaMask2D();
				isLoadingScena = false;
				DisattivaLoaderImmediatamente();
				if (showAd)
				{
						MediationManager.Instance.ShowInterstitialAd();
						UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd.ShiftDeadline();
						yield return new WaitUntil(() => !MediationManager.Instance.IsShowingInterstitialAd);
				}
				else if (UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd.HasDeadlineArrived())
				{
						MediationManager.Instance.ShowInterstitialAd();
						UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd.ShiftDeadline();
				}

				// Impostazioni di stato iniziali delle scene
				this.vinto = false;
				this.vittoriaBlu.SetActive(false);
				this.vittoriaRossa.SetActive(false);
				this.turnoGiocatoreRosso.SetActive(false);
				this.turnoGiocatoreRossoBlocco.SetActive(true);
				this.turnoGiocatoreBlu.SetActive(false);
				this.turnoGiocatoreBluBlocco.SetActive(false);
				
				// The scene in scenaAttiva is hidden first; scenaAttiva is switched back to
				// menuScrollView only when it was not null.
				if (this.scenaAttiva != null)
				{
						this.scenaAttiva.SetActive(false);
				}
				
				this.menu.SetActive(true);
				if (scenaAttiva != null)
				{
						scenaAttiva = menuScrollView;
				}
				AttivaMenu(TipoMenuUI.Completo);
				// Every child of scrollViewLogo needs a BottoneSelezioneGiocoAnimazioneNuovaScena
				// component, since GetComponent returns null for a child without one and the
				// Attiva call then throws.
				for (int i = 0; i < scrollViewLogo.transform.childCount; i++)
				{
						scrollViewLogo.transform.GetChild(i).GetComponent<BottoneSelezioneGiocoAnimazioneNuovaScena>().Attiva();
				}

				topBar.shouldForceCollect = true;

				// The event fires once and is then replaced by an empty one, so listeners added
				// during one game do not run again when the next game closes.
				if (this.callbackScenaChiusa != null)
				{
						this.callbackScenaChiusa.Invoke();
						this.callbackScenaChiusa = null;
				}
				callbackScenaChiusa = new UnityEvent();
		}

		/// <summary>
		/// Compares by reference with menuScrollView, which Start, AttivaMenu and CloseSceneCo
		/// assign.
		/// </summary>
		public bool IsMenuView()
		{
				return this.scenaAttiva == this.menuScrollView;
		}

		/// <summary>
		/// UnloadUnusedAssets runs asynchronously and its operation is not awaited here, so memory
		/// is freed over later frames.
		/// </summary>
		public void GarbageCollect()
		{
				Resources.UnloadUnusedAssets();
		}
		
		public void AttivaLoaderImmediatamente()
		{
				this.loader.SetActive(true);
		}
		
		public void DisattivaLoaderImmediatamente()
		{
				this.loader.SetActive(false);
		}
		
		/// <summary>
		/// Outside a scene load it also hides scenaAttiva and unloads unused assets; the specifics
		/// panel of the selected game is hidden in every case.
		/// </summary>
		public void AttivaLoader()
		{
				if (!Controller.Instance.isLoadingScena)
				{
						this.scenaAttiva.SetActive(false);
						GarbageCollect();
				}

				scriptMenuGiocoSelezionato.specificheScene.SetActive(false);
				this.loader.SetActive(true);
		}
		
		/// <summary>
		/// Shows scenaAttiva again only when no scene load is in progress, matching what
		/// AttivaLoader hid.
		/// </summary>
		public void DisattivaLoader()
		{
				if (!Controller.Instance.isLoadingScena)
				{
						this.scenaAttiva.SetActive(true);
				}
				this.loader.SetActive(false);
		}
			
		/// <summary>
		/// Sets the same isLoadingScena flag that the loader methods read.
		/// </summary>
		public void ActivateLoading()
		{
				isLoadingScena = true;
				loading.gameObject.SetActive(true);
		}
		
		public void DeactivateLoading()
		{
				isLoadingScena = false;
				loading.gameObject.SetActive(false);
		}

		/// <summary>
		/// Before a win it adds punteggio to the player's saved total and field, forwards the point
		/// to the score band, optionally flashes the banner, passes the turn to the other player
		/// and hides the arrows. After vinto is set it only takes punteggio off the field, clamped
		/// at zero: vittorieBlu 2 minus 3 gives 0, and the saved total stays unchanged.
		/// </summary>
		public void Punto(Giocatore giocatore, int punteggio, bool lampeggia=true)
		{
				if(!this.vinto)
				{
						if (giocatore == Giocatore.Uno)
						{
								PlayerPrefs.SetInt("punteggioRossoTotale", 
										PlayerPrefs.GetInt("punteggioRossoTotale", 0) + 
										punteggio);
								vittorieRosse += punteggio;
								// The label shows the saved total, which already includes the
								// points just added.
								scrittaPuntiROSSO.text = ""+PlayerPrefs.GetInt("punteggioRossoTotale", 0);
								AssegnaPuntoVittoria(giocatore);
						
								if (lampeggia)
								{
										vittoriaRossa.SetActive(true);
								}
								turnoGiocatoreRosso.SetActive(false);
								turnoGiocatoreRossoBlocco.SetActive(true);
								turnoGiocatoreBlu.SetActive(true);
								turnoGiocatoreBluBlocco.SetActive(false);
								VirtualBox.Instance.mostraFreccette = false;
						}
						else if (giocatore == Giocatore.Due)
						{
								PlayerPrefs.SetInt("punteggioBluTotale", 
										PlayerPrefs.GetInt("punteggioBluTotale", 0) + 
										punteggio);
								vittorieBlu += punteggio;
								scrittaPuntiBLU.text = ""+PlayerPrefs.GetInt("punteggioBluTotale", 0);
								AssegnaPuntoVittoria(giocatore);
						
								if (lampeggia)
								{
										vittoriaBlu.SetActive(true);
								}
								
								turnoGiocatoreRosso.SetActive(true);
								turnoGiocatoreRossoBlocco.SetActive(false);
								turnoGiocatoreBlu.SetActive(false);
								turnoGiocatoreBluBlocco.SetActive(true);
								VirtualBox.Instance.mostraFreccette = false;
						}
				}else
				{
						if (giocatore == Giocatore.Uno)
						{
								vittorieRosse -= punteggio;
								if (vittorieRosse < 0) vittorieRosse = 0;
						}else if (giocatore == Giocatore.Due)
						{
								vittorieBlu -= punteggio;
								if (vittorieBlu < 0) vittorieBlu = 0;
						}
				}
		}

		/// <summary>
		/// Ignored once vinto is set; since VictoryCo sets vinto only after its one-second wait,
		/// Punto still awards points during that second.
		/// </summary>
		public void Vittoria(Giocatore giocatore)
		{
				if (!this.vinto)
				{
						StartCoroutine(VictoryCo(giocatore));
				}
		}

		/// <summary>
		/// Waits one second, sends game_winner, then sets vinto and plays the victory sound at a
		/// quarter of full volume.
		/// </summary>
		private IEnumerator VictoryCo(Giocatore giocatore)
		{
				yield return new WaitForSeconds(1f);
				EventManager.Instance.Send("game_winner", new Dictionary<string, object>()
				{
						{"game", giocoSelezionato.ToString() },
						{"winner", $"{giocatore}" },
						{"remaining_level", PlayerPrefs.GetInt("cpu", 1) }
				});
				this.vinto = true;
				this.suonoVittoria.volume = 0.25f;
				this.suonoVittoria.Play();
		}
		
		/// <summary>
		/// Shows an interstitial when ads are on and secondiPerMostrarePubblicita have passed since
		/// the last one, then offers to remove them.
		/// </summary>
		private void ShowAd()
		{
				if (removeAds || !shouldShowAd || timerAd < secondiPerMostrarePubblicita)
				{
						return;
				}
				timerAd = 0;
				MediationManager.Instance.ShowInterstitialAd();
				ShowBuyNoAds();
		}

		/// <summary>
		/// Offers the no-ads purchase in the top bar only while ads are still on.
		/// </summary>
		private void ShowBuyNoAds()
		{
				if (!removeAds)
				{
						topBar.ShowBuyNoAds();
				}
		}

		/// <summary>
		/// The score band shows the new totals.
		/// </summary>
		public void AssegnaPuntoVittoria(Giocatore giocatore)
		{
				fasciaPunteggi.Punto(giocatore);
		}

		/// <summary>
		/// Lights the active player's indicator and the other player's blocked one; any value other
		/// than Uno or Due blocks both, the same state ChiudiTurni sets.
		/// </summary>
		public void Turno(Giocatore giocatore)
		{
				if (giocatore == Giocatore.Uno)
				{
						turnoGiocatoreRosso.SetActive(true);
						turnoGiocatoreRossoBlocco.SetActive(false);
						turnoGiocatoreBlu.SetActive(false);
						turnoGiocatoreBluBlocco.SetActive(true);
				}
				else if (giocatore == Giocatore.Due)
				{
						turnoGiocatoreRosso.SetActive(false);
						turnoGiocatoreRossoBlocco.SetActive(true);
						turnoGiocatoreBlu.SetActive(true);
						turnoGiocatoreBluBlocco.SetActive(false);
				}
				else
				{
						turnoGiocatoreRosso.SetActive(false);
						turnoGiocatoreRossoBlocco.SetActive(true);
						turnoGiocatoreBlu.SetActive(false);
						turnoGiocatoreBluBlocco.SetActive(true);
				}
		}

		private void ChiudiTurni()
		{
				turnoGiocatoreRosso.SetActive(false);
				turnoGiocatoreRossoBlocco.SetActive(true);
				turnoGiocatoreBlu.SetActive(false);
				turnoGiocatoreBluBlocco.SetActive(true);
		}

		public enum TipoMenuUI { Completo, SoloUscita }

		/// <summary>
		/// tipoMenu is not read, so both values reset scenaAttiva, show the score band and the
		/// menu, move the score group to the top and block both turn indicators.
		/// </summary>
		public void AttivaMenu(TipoMenuUI tipoMenu = TipoMenuUI.Completo)
		{
				this.scenaAttiva = this.menuScrollView;
				this.fasciaPunteggi.gameObject.SetActive(true);
				this.menu.SetActive(true);
				MostraMoreGames();
				MettiUIPunteggioInAlto();
				ChiudiTurni();
		}

		/// <summary>
		/// The menu itself stays as it is; MettiUIEsciInBasso hides the mask and
		/// MettiUIPunteggioInAlto shows it again, so the mask ends up active.
		/// </summary>
		public void DisattivaMenu()
		{
				AttivaMask2D();
				MettiUIEsciInBasso();
				MettiUIPunteggioInAlto();
				fasciaPunteggi.gameObject.SetActive(true);
		}

		public void TestAttivaCoolDown()
		{
				cooldown.Play();
		}

		/// <summary>
		/// default(Action) is null, so callers may play the cooldown without passing a callback.
		/// </summary>
		public void AttivaCoolDown(Action metodoDaChiamareDopoCooldown = default(Action))
		{
				cooldown.Play(metodoDaChiamareDopoCooldown);
		}

		public void ResettaScenaAttiva()
		{
				this.controllerMenu.ResetScenaAttiva();
		}

		/// <summary>
		/// Runs every frame, including while the menu is shown, so timerAd also grows outside the
		/// games.
		/// </summary>
		private void Update()
		{
				timerAd += Time.deltaTime;
		}

		public void MostraMoreGames()
		{
				scrollViewLogo.SetActive(true);
		}

		public void Esci()
		{
				Application.Quit();
		}

		public void RimuoviAds()
		{
				this.removeAds = true;
		}

		/// <summary>
		/// Turns ads off for this session and saves removeAd as 1, whereas RimuoviAds only changes
		/// the field.
		/// </summary>
		public void BottoneRemoveAdPremuto()
		{
				this.removeAds = true;
				PlayerPrefs.SetInt("removeAd", 1);
				VuoleIlPulsanteDiRimozioneAddVisibile();
		}

		/// <summary>
		/// The three score heights differ only in y: 618, -32 and -672. The centre one hides the
		/// dots and the mask, while the top and bottom ones show both; each also puts the exit
		/// group back under UI.
		/// </summary>
		public void MettiUIPunteggioInAlto()
		{
				UI_gruppoPunteggio.transform.localPosition = new Vector3(0,618);
				fasciaPunteggi.AttivaPallini();
				UI_gruppoUscita.transform.parent = this.UI.transform;
				this.AttivaMask2D();
		}

		public void MettiUIPunteggioInCentro()
		{
				UI_gruppoPunteggio.transform.localPosition = new Vector3(0,-32);
				fasciaPunteggi.DisattivaPallini();
				UI_gruppoUscita.transform.parent = this.UI.transform;
				this.DisattivaMask2D();
		}

		public void MettiUIPunteggioInBasso()
		{
				UI_gruppoPunteggio.transform.localPosition = new Vector3(0,-672);
				fasciaPunteggi.AttivaPallini();
				UI_gruppoUscita.transform.parent = this.UI.transform;
				this.AttivaMask2D();
		}

		/// <summary>
		/// The exit group is put under UI only while an active ControllerMenu is found; its local y
		/// of 618 then applies to whatever parent it has.
		/// </summary>
		public void MettiUIEsciInAlto()
		{
				if (FindObjectOfType<ControllerMenu>() != null)
				{
						UI_gruppoUscita.transform.parent = this.UI.transform;
				}
				UI_gruppoUscita.transform.localPosition = new Vector3(0,618);
				fasciaPunteggi.AttivaTastoUscitaPallini();
				DisattivaMask2D();
		}

		public void MettiUIEsciInCentro()
		{
				if (FindObjectOfType<ControllerMenu>() != null)
				{
						UI_gruppoUscita.transform.parent = this.UI.transform;
				}
				UI_gruppoUscita.transform.localPosition = new Vector3(0,-32);
				fasciaPunteggi.AttivaTastoUscita();
				DisattivaMask2D();
		}

		/// <summary>
		/// Unlike the top and centre variants, it leaves the exit-button mode of the score band
		/// unchanged.
		/// </summary>
		public void MettiUIEsciInBasso()
		{
				if (FindObjectOfType<ControllerMenu>() != null)
				{
						UI_gruppoUscita.transform.parent = this.UI.transform;
				}
				UI_gruppoUscita.transform.localPosition = new Vector3(0,-726);
				DisattivaMask2D();
		}

		/// <summary>
		/// Hides both victory banners along with the band, so a flashing banner does not stay on
		/// screen alone.
		/// </summary>
		public void NascondiUIPunteggio()
		{
				vittoriaBlu.SetActive(false);
				vittoriaRossa.SetActive(false);
				fasciaPunteggi.DisattivaFascia();
		}

		/// <summary>
		/// Also activates scenaAttiva, which Start relies on to show menuScrollView.
		/// </summary>
		public void MostraUIPunteggio()
		{
				fasciaPunteggi.AttivaFascia();
				this.scenaAttiva.SetActive(true);
		}

		public void AttivaMask2D()
		{
				mascheraScrollView.gameObject.SetActive(true);
		}

		public void DisattivaMask2D()
		{
				mascheraScrollView.gameObject.SetActive(false);
		}


		/// <summary>
		/// Unity passes true when the app goes to the background and false when it returns; leaving
		/// destroys the current ad, returning sends the resume event.
		/// </summary>
		public void OnApplicationPause(bool pause)
		{
				if (pause)
				{
						AdManager.Instance.DestroyAd();
				}
				else
				{
						OnEnterGame();
				}
		}

		/// <summary>
		/// Reports how far the remove-ads modal counter has moved beyond
		/// previousSessionCountOnEnterGame.
		/// </summary>
		private void OnEnterGame()
		{
				AnalyticsManager.Instance.SendEvent("remove_ads_modal_resumed_app", new System.Collections.Generic.Dictionary<string, object>
				{
						{"session_count", UserPrefsManager.Instance.Data.AppOpenCountUntilDenyRemoveAdsModalDeadline.Count - previousSessionCountOnEnterGame}
				});
		}
}
