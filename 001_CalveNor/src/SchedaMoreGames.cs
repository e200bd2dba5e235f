using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using NaughtyAttributes;
public class SchedaMoreGames : MonoBehaviour
{
    //Variabili
    public Text scrittaTitolo;
    public VideoPlayer videoPlayer;
    /// <summary>
    /// Used only when the game has a URL instead of a clip.
    /// </summary>
    public VideoStreaming videoStreaming; //Script per caricare il video da URL se necessario.
    public RawImage rawImage;             //Immagine di anteprima, che viene mostrata prima del video.
    public ApriLinkUrl scriptLinkUrl;
    [ReadOnly] public bool isPlaying;
    /// <summary>
    /// Remembers whether the video was playing before a pause, so that it can be resumed.
    /// </summary>
    [HideInInspector] public bool wasPlaying;


    public void Inizializza(GiocoMoreGames gioco)
    {
    }

    public void InizializzaVideo()
    {
    }

    public void Riprendi()
    {
    }

    public void Pausa()
    {
    }
}
