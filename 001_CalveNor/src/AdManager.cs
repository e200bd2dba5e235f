using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;
using NaughtyAttributes;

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

    private string noAdsLastOpenedAt
    {
        get { return null; }
        set
        {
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
            bool a;
            a = default(bool);
            return a;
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
    }

    public IEnumerator InitializeCo()
    {
        return null;
    }

    public void Inizializza()
    {
    }

    public void ShowAd()
    {

    }

    /// <summary>
    /// shown is false when the interstitial could not be displayed.
    /// </summary>
    private void OnInterstitialFinished(bool shown)
    {
    }

    /// <summary>
    /// Checks whether an ad can be shown now.
    /// </summary>
    /// <summary>
    /// Loads the video banner of the given placement.
    /// </summary>
    public void CaricaVideoBanner(int indice)
    {
    }

    /// <summary>
    /// Takes down the ad on screen.
    /// </summary>
    public void DestroyAd()
    {
    }

    public bool CheckAd()
    {
        bool a;
        a = default(bool);
        return a;
    }


    /* Custom methods */

    void ShowNoAdsPopupIfRequired()
    {
    }

    public void ShowNoAdsPopup()
    {
    }

    public void OnUnityAdsDidError(string message)
    {
    }

    public void OnUnityAdsDidStart(string placementId)
    {

    }

    /// <summary>
    /// Switches off all ads, as adRimossi does.
    /// </summary>
    public void RimuoviAds()
    {

    }

    public void CloseNoAdsPopup()
    {

    }
}
