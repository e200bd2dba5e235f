using System.Collections;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.Events;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class VideoStreaming : MonoBehaviour
{

    [Header("Preferenze")]
    public bool onStart = false;
    public bool usaAudio = true;

    [OnValueChanged("ApplicaThumbnail")]
    public Texture thumbnail;
    [Tooltip("In secondi")]
    public int timeOutRichiestaConnessione = 30;
    [Tooltip("In secondi")]
    public float delay = 0f;

    [EnableIf("usaAudio")]
    public AudioSource audioSource;
    public UnityEvent eventoOnPlay;
    [Header("Riferimenti")]
    public RawImage rawImage;
    public RawImage thumbnailRawImage;
    public VideoPlayer videoPlayer;

    [EnableInPlayMode]
    [ButtonInspector(true, "Play")]
    [SerializeField] private bool inspector_bottone_29;

    [ReadOnly]
    public bool inizializzato = false;

    private Coroutine coroutinePlay;

    /// <summary>The video to stream.</summary>
    public string videoNecessario { get => videoPlayer.url; set => videoPlayer.url = value; }

    private NetworkManager networkManager;

    [SerializeField][ReadOnly]private bool isInizializzando=false;

    void Start()
    {
        if (onStart)
        {
            Play();
        }
    }



    #region MetodiVersioneFunzione
    public void Play(System.Action callback = null)
    {
        if (coroutinePlay != null) StopCoroutine(coroutinePlay);
        coroutinePlay=StartCoroutine(PlayVideo(callback));

    }
    #endregion

    #region Coroutines

    private IEnumerator PlayVideo(System.Action callback=null)
    {
    if(isInizializzando){
        yield return new WaitUntil(()=>inizializzato);
    }
    yield return new WaitForSeconds(delay);

    this.gameObject.SetActive(true);
    videoPlayer.Play();

    System.DateTime timeout = System.DateTime.Now.AddSeconds(timeOutRichiestaConnessione);

    yield return new WaitUntil(()=>(videoPlayer.isPlaying || (System.DateTime.Now>timeout)));
    if (!videoPlayer.isPlaying) yield break;


    yield return new WaitForEndOfFrame();
    rawImage.texture = videoPlayer.texture;

    yield return new WaitUntil(() => videoPlayer.frame > 1);
    callback?.Invoke();

        eventoOnPlay.Invoke();
    }
    #endregion
    void OnEnable()
    {

#if UNITY_EDITOR
        if (!EditorApplication.isPlaying && !PrefabUtility.IsPrefabAssetMissing(this)) Reset();
#endif


    }

    private void Reset()
    {
#if UNITY_EDITOR
        if (!PrefabUtility.IsPrefabAssetMissing(this) && Application.isEditor && !Application.isPlaying)
        {
            if (videoPlayer == null) videoPlayer = GetComponentInChildren<VideoPlayer>();

            videoPlayer.playOnAwake = false;
            videoPlayer.waitForFirstFrame = true;
            videoPlayer.isLooping = false;
            videoPlayer.renderMode = VideoRenderMode.APIOnly;

            InitAudio();
            InitRawImage();

            EditorUtility.SetDirty(this);

        }
#endif
    }
    public void ApplicaThumbnail(Texture thumbnail = null)
    {
        if (thumbnail != null) this.thumbnail = thumbnail;
        if (thumbnailRawImage != null)
        {

            thumbnailRawImage.texture = this.thumbnail;
#if UNITY_EDITOR

            foreach (GameObject go in GameObject.FindGameObjectsWithTag("EditorOnly"))
            {
                RawImage rawImage = go.GetComponent<RawImage>();
                if (rawImage != null && rawImage.texture != null && rawImage.texture != this.thumbnail)
                    // Resets the rawImages texture to avoid multiple thumbnail textures
                    rawImage.texture = null;
            }
#endif
        }
    }
#if UNITY_EDITOR
    #region SistemazioneAudio

    private void InitAudio()
    {
        if (usaAudio)
        {
            videoPlayer.audioOutputMode = VideoAudioOutputMode.None;
            videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            audioSource.priority = 2;
        }
    }
    #endregion

    #region RawImage
    private void InitRawImage()
    {
        rawImage.texture = Texture2D.blackTexture;
    }
    #endregion
#endif

}
