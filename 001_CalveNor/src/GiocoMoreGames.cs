/*
 * Describes one game offered on the more-games screen: its title, store bundle, a video clip or a
 * video address, a thumbnail, one link per platform, an optional PlayerPrefs key and minimum
 * device requirements. ControllaSeRequisitiOK decides whether the device qualifies.
 */
using UnityEngine;
using UnityEngine.Video; // Per VideoClip
using NaughtyAttributes;
using System;
using UnityEngine.Rendering;

[CreateAssetMenu(fileName = "Nuovo Gioco", menuName = "More Games/Nuovo Gioco")]
public class GiocoMoreGames : ScriptableObject
{
    [Tooltip("Titolo del Gioco. Verrà visualizzato nella scheda.")]
    public string titoloGioco;

    [Tooltip("Inserisci unicamente quello che c'è dopo id, preceduto dal punto (ad es per https://play.google.com/store/apps/details?id=com.example.carte  il bundle è com.example.carte)")]
    public string bundleId;

    [Space]
    public VideoClip videoClip;

    /// <summary>
    /// Editable in the inspector only while videoClip is empty, through VideoClipNonImpostato.
    /// </summary>
    [EnableIf(nameof(VideoClipNonImpostato))]
    public string urlVideoClip;

    public Texture thumbnail;

    [Tooltip("Link per aprire l'URL in caso di click sul bottone della scheda.")]
    [Space]
    public string linkAndroid;

    [Tooltip("Link per aprire l'URL in caso di click sul bottone della scheda.")]
    public string linkIOS;

    [Space]
    [Tooltip("Se presente, sarà usato per salvare/ecaminare se il gioco è stato scaricato.")]
    public string chiavePlayerPrefs;

    [Header("Requisiti minini")]
    public int ramMinima = 3000;

    /// <summary>
    /// Null or empty excludes no graphics API.
    /// </summary>
    public GraphicsDeviceType[] apiEscluse;

    /// <summary>The names the cards and the cross promotion read.</summary>
    public string nomeCompleto => titoloGioco;
    public string nomeFile => urlVideoClip;
    /// <summary>
    /// Any platform other than iPhone, the editor included, gets the Android link.
    /// </summary>
    public string link => Application.platform == RuntimePlatform.IPhonePlayer ? linkIOS : linkAndroid;

    [SerializeField, ButtonInspector("Inspector Bottone 41")]
    private bool inspector_bottone_41;

    #region NaughtyAttributes
    private bool VideoClipNonImpostato()
    {
       return videoClip == null;
    }
    #endregion

    /// <summary>
    /// RAM is checked before the graphics API, and the first failure logs a warning and returns
    /// false. A 2048 MB device fails against 3000 whatever its API.
    /// </summary>
    public bool ControllaSeRequisitiOK()
    {
        if (SystemInfo.systemMemorySize < ramMinima)
        {
            Debug.LogWarning("RAM insufficiente: " + SystemInfo.systemMemorySize);
            return false;
        }

        if (apiEscluse != null && Array.IndexOf(apiEscluse, SystemInfo.graphicsDeviceType) >= 0)
        {
            Debug.LogWarning("API grafica esclusa: " + SystemInfo.graphicsDeviceType);
            return false;
        }

        return true;
    }
}
