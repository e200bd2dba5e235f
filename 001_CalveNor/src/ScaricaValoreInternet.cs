/*
 * Downloads the text at urlValoreDaScaricare through NetworkManager, on demand or automatically at
 * Start or OnEnable, and forwards the result to callbackSuccesso or callbackFallimento. Unity
 * calls OnEnable before Start, so turning on both flags makes the first activation download twice.
 */
using UnityEngine;

public class ScaricaValoreInternet : MonoBehaviour
{
    
    [Tooltip("Indica l'url del valore da scaricare.")]
    public string urlValoreDaScaricare;

    [Tooltip("Se abilitato, scarica il valore all'OnStart.")]
    public bool onStart;
    
    [Tooltip("Se abilitato, scarica il valore all'OnEnable.")]
    public bool onEnable;

    public UnityEventStringa callbackSuccesso;
    public UnityEventStringa callbackFallimento;
    
    [SerializeField] 
    [ButtonInspector]
    private bool inspector_bottone_14;

    private NetworkManager networkManager;

    void Start()
    {
        if (onStart)
            ScaricaValore();
    }
    
    void OnEnable()
    {
        if (onEnable)
            ScaricaValore();
    }

    public void ScaricaValore()
    {
        networkManager = NetworkManager.InitNetworkManager();
        networkManager.DownloadFileAsText(urlValoreDaScaricare, callbackDownloadValore: callbackSuccesso.Invoke, callbackFallimento: callbackFallimento.Invoke);
    }
}
