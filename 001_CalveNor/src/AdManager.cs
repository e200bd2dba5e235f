using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;
using NaughtyAttributes;
using Com.CalveNor.TwoPlayers.Services;

/// <summary>
/// Single instance reached through the Singleton base class.
/// </summary>
public class AdManager : Singleton<AdManager>
{


    /// <summary>
    /// PlayerPrefs keys; renaming them loses the values already saved on players' devices.
    /// </summary>
    private static readonly string PREF_NO_ADS_LAST_OPENED_AT = "NoAdsLastOpenedAt";//persistent
    private static readonly string PREF_TARGETED_ADS = "TargetedAds";//persistent
    
    [Header("Survival")]
    [Tooltip("Posiziona qui Unity Ads in modo che risponda a quando lui decide che è pronto, senza Awake, Start e OnEnabled.")]
    public UnityEngine.Events.UnityEvent eventoPreInizializzazione;
    /// <summary>
    /// Delay in seconds before initialization starts; other ad calls are meant to wait until it is
    /// done.
    /// </summary>
    [Tooltip("Parte l'inizializzazione di Addmanager, questo deve terminare prima di qualsiasi topic")]
    public float delayInizializzazione = 1;

    #region Dati aggiuntivi che dipendono dalla piattaforma attuale.
    [Tooltip("Da mettere obbligatoriamente. Il valore più alto dei tre, dovrebbe essere una pubblicità non vista da qualche giorno. Gli altri valori sarebbero un giorno e un ora startup")]
    public string gameIdAndroid;
    [Tooltip("Da mettere obbligatoriamente. Il valore più alto dei tre, dovrebbe essere una pubblicità non vista da qualche giorno. Gli altri valori sarebbero un giorno e un ora startup")]
    public string gameIdApple;

    [Tooltip("TEST MODE per vedere pubblicità di test e non trovarci in minijam")]
    public bool testMode;
    [Tooltip("Se true sarà come se la connessioni fosse assente, per simulare situazioni senza connessioni. Poi true o false non cambiano abbastanza per provare")]
    public bool simulaConnessioneAssente;
    #endregion

    [SerializeField, Space, HeaderStackable("Niente Ads")] private bool inspector_header_35;
    [Header("Ads")]
    [Tooltip("Niente ads di alcun tipo?")]
    public bool adRimossi;
    [HideInInspector] public int rewardedAdMostrati;
    [HideInInspector] public int adMostrati;
    private string _noAdsLastOpenedAt;
    /// <summary>
    /// Nullable so that "not yet read from PlayerPrefs" stays distinct from an explicit false.
    /// </summary>
    private bool? _targetedAds = null;
    private System.Action callbackSuccessoRewardedAd;
    private System.Action callbackFallimentoRewardedAd;

    [Header("No Ads")]
    public GameObject noAdsPopup;
    public GameObject noAdsPopupButton;
    public GameObject noAdsPopupThankYou;

    /// <summary>
    /// After this many interstitials the no-ads popup may open.
    /// </summary>
    private const int AD_PRIMA_DEL_POPUP_NO_ADS = 3;

    private CalveNor.TwoPlayers.Ads.IInterstitial interstitial;
    private int? videoBannerCaricato;

    /// <summary>
    /// True while an interstitial is on screen.
    /// </summary>
    public bool IsShowingAd { get; private set; }

    /// <summary>
    /// When the no-ads popup was last closed, kept across launches; null when it never was.
    /// </summary>
    private string noAdsLastOpenedAt
    {
        get
        {
            if (_noAdsLastOpenedAt == null && PlayerPrefs.HasKey(PREF_NO_ADS_LAST_OPENED_AT))
                _noAdsLastOpenedAt = PlayerPrefs.GetString(PREF_NO_ADS_LAST_OPENED_AT);
            return _noAdsLastOpenedAt;
        }
        set
        {
            _noAdsLastOpenedAt = value;
            PlayerPrefs.SetString(PREF_NO_ADS_LAST_OPENED_AT, value);
        }
    }

    /// <summary>
    /// The user's choice about ads targeted on them, kept across launches; off until given.
    /// </summary>
    public bool targetedAds
    {
        get
        {
            if (_targetedAds == null)
                _targetedAds = PlayerPrefs.GetInt(PREF_TARGETED_ADS, 0) == 1;
            return _targetedAds.Value;
        }
        set
        {
            _targetedAds = value;
            PlayerPrefs.SetInt(PREF_TARGETED_ADS, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Tells whether at least one ad has been shown before.
    /// </summary>
    public bool adsWhereShownBefore
    {
        get
        {
            return adMostrati > 0;
        }
    }

    /// <summary>
    /// Stays false until initialization has finished.
    /// </summary>
    private bool initialized;

    /* Predefined methods */
    public override void Awake()
    {
        base.Awake();
        eventoPreInizializzazione.Invoke();
        StartCoroutine(InitializeCo());
    }

    public IEnumerator InitializeCo()
    {
        yield return new WaitForSeconds(delayInizializzazione);
        Inizializza();
    }

    /// <summary>
    /// Starts the ad network with this platform's game id, once.
    /// </summary>
    public void Inizializza()
    {
        if (initialized)
            return;
        string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? gameIdApple : gameIdAndroid;
        interstitial = new CalveNor.TwoPlayers.Ads.UnityAdsInterstitial(gameId, testMode);
        interstitial.Initialize();
        initialized = true;
    }

    /// <summary>
    /// Shows an interstitial when one can be shown; otherwise it ends at once, not shown.
    /// </summary>
    public void ShowAd()
    {
        if (!CheckAd())
        {
            OnInterstitialFinished(false);
            return;
        }
        IsShowingAd = true;
        interstitial.Show(CalveNor.TwoPlayers.Ads.IInterstitial.Placement.GameFinished, OnInterstitialFinished);
    }

    /// <summary>
    /// shown is false when the interstitial could not be displayed.
    /// </summary>
    private void OnInterstitialFinished(bool shown)
    {
        IsShowingAd = false;
        if (!shown)
            return;
        adMostrati++;
        ShowNoAdsPopupIfRequired();
    }

    /// <summary>
    /// Checks whether an ad can be shown now.
    /// </summary>
    /// <summary>
    /// Loads the video banner of the given placement, when ads are on.
    /// </summary>
    public void CaricaVideoBanner(int indice)
    {
        if (CheckAd())
            videoBannerCaricato = indice;
    }

    /// <summary>
    /// Takes down the video banner that was loaded.
    /// </summary>
    public void DestroyAd()
    {
        videoBannerCaricato = null;
    }

    /// <summary>
    /// An ad can be shown once the network is started, ads are not removed, the device is online
    /// and an ad is ready.
    /// </summary>
    public bool CheckAd()
    {
        bool rimossi = adRimossi || (Controller.Instance != null && Controller.Instance.removeAds);
        return initialized && !rimossi && !simulaConnessioneAssente
            && interstitial.IsReady(CalveNor.TwoPlayers.Ads.IInterstitial.Placement.GameFinished);
    }


    /* Custom methods */

    /// <summary>
    /// After enough interstitials, the popup offers to remove them; once refused, it waits for its
    /// app-open deadline.
    /// </summary>
    void ShowNoAdsPopupIfRequired()
    {
        if (adMostrati >= AD_PRIMA_DEL_POPUP_NO_ADS && UserPrefsManager.Instance.Data.AppOpenCountUntilDenyRemoveAdsModalDeadline.HasDeadlineArrived())
            ShowNoAdsPopup();
    }

    /// <summary>
    /// The popup offers the purchase, or thanks for it once ads are removed.
    /// </summary>
    public void ShowNoAdsPopup()
    {
        noAdsPopup.SetActive(true);
        noAdsPopupButton.SetActive(!adRimossi);
        noAdsPopupThankYou.SetActive(adRimossi);
    }

    public void OnUnityAdsDidError(string message)
    {
        Debug.LogWarning("Unity Ads: " + message);
        OnInterstitialFinished(false);
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        Debug.Log("Unity Ads: " + placementId + " started");
    }

    /// <summary>
    /// Switches off all ads, as adRimossi does, for this launch and the next ones: the purchase is
    /// recorded as the remove-ads product bought once, and the menu shows its thanks.
    /// </summary>
    public void RimuoviAds()
    {
        adRimossi = true;
        DestroyAd();
        PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU, IAPManager.IAP_SKU_INAPP_NEW_SUB);
        PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PRODUCT_ONT_TIME_BUY, 1);
        if (Controller.Instance != null)
            Controller.Instance.BottoneRemoveAdPremuto();
        if (noAdsPopup != null && noAdsPopup.activeSelf)
            ShowNoAdsPopup();
    }

    /// <summary>
    /// Records when the popup was closed, and its deadline moves on.
    /// </summary>
    public void CloseNoAdsPopup()
    {
        noAdsPopup.SetActive(false);
        noAdsLastOpenedAt = DateTime.Now.ToString("o");
        UserPrefsManager.Instance.Data.AppOpenCountUntilDenyRemoveAdsModalDeadline.ShiftDeadline();
    }
}
