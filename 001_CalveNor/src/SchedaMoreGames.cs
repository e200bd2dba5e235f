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


    private GiocoMoreGames gioco;

    /// <summary>
    /// The card shows the game's title and preview, and its button opens the game's store page.
    /// </summary>
    public void Inizializza(GiocoMoreGames gioco)
    {
        this.gioco = gioco;
        scrittaTitolo.text = gioco.nomeCompleto;
        rawImage.texture = gioco.thumbnail;
        scriptLinkUrl.diversificaUrl = true;
        scriptLinkUrl.urlAndroid = gioco.linkAndroid;
        scriptLinkUrl.urlIOS = gioco.linkIOS;
        InizializzaVideo();
    }

    /// <summary>
    /// The video comes from the game's clip, or from its address when it has none.
    /// </summary>
    public void InizializzaVideo()
    {
        if (gioco.videoClip != null)
            videoPlayer.clip = gioco.videoClip;
        else if (videoStreaming != null)
            videoStreaming.videoNecessario = gioco.urlVideoClip;
    }

    public void Riprendi()
    {
        if (isPlaying)
            return;
        videoPlayer.Play();
        isPlaying = true;
        wasPlaying = false;
    }

    public void Pausa()
    {
        if (!isPlaying)
            return;
        videoPlayer.Pause();
        isPlaying = false;
        wasPlaying = true;
    }
}
