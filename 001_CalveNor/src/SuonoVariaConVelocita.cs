/*
 * Eases an AudioSource's volume, and optionally its pitch, toward targets chosen from how far a
 * target transform moved since the previous frame. Each Update compares the squared per-frame
 * displacement with deltaPosizionePerVariazioneMassima. No movement aims at a third of
 * volumeMinimo, reaching the threshold aims at the maxima, and values in between are mapped
 * linearly. Reset fills in the AudioSource and target, and OnValidate runs one step in the editor.
 */
using UnityEngine;

public class SuonoVariaConVelocita : MonoBehaviour
{
    public bool attivo;
    [Header("VARIAZIONE SUONO VELOCITA")]
    [Tooltip("Raggiunto questo valore, il suono usa il minimo")]
    [Range(0, 1)] public float volumeMinimo;
    [Tooltip("Raggiunto questo valore il suono usa il massimo")]
    [Range(0, 1)] public float volumeMassimo;
    [Tooltip("Velocità raggiungimento dell'obiettivo")]
    public float velocitaLerp;
    [Tooltip("La soglia minima di velocità per attivare la variazione di suono")]
    public float deltaPosizionePerVariazioneMassima;

    public bool pitch;

    [RangeStackable(-3, 3)]
    [EnableIf("pitch")]
    [Tooltip("Raggiunto questo valore, il suono usa il minimo")]
    public float pitchMinimo;

    [RangeStackable(-3, 3)]
    [EnableIf("pitch")]
    [Tooltip("Raggiunto questo valore il suono usa il massimo")]
    public float pitchMassimo;

    [Header("TARGET")]
    public AudioSource audioSource;
    public Transform target;

    private Vector3 oldPosizione;
    private Vector3 posizione;
    private float deltaTime;
    private bool fermo;

    void Awake()
    {
        oldPosizione = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Displacement over a single frame, so the same speed yields a larger value at lower frame
        // rates.
        posizione = target.position - oldPosizione;
        oldPosizione = target.position;
        // Per-frame Lerp factor: velocitaLerp 0.5 at 60 fps gives about 0.033, closing roughly 3%
        // of the remaining gap each frame.
        deltaTime = Time.deltaTime / velocitaLerp;
        if (posizione == Vector3.zero) //fisso
        {
            audioSource.volume = Mathf.Lerp(audioSource.volume, volumeMinimo / 3, deltaTime);
            // Pitch eases toward its minimum on the first still frame and snaps to it on later
            // still frames.
            if (pitch && fermo) audioSource.pitch = pitchMinimo;
            else if (pitch) audioSource.pitch = Mathf.Lerp(audioSource.pitch, pitchMinimo, deltaTime);
            fermo = true;

        }
        else if (posizione.sqrMagnitude >= deltaPosizionePerVariazioneMassima) //massimo
        {
            // The threshold is compared with the squared distance, so 0.01 corresponds to 0.1
            // units per frame.
            audioSource.volume = Mathf.Lerp(audioSource.volume, volumeMassimo, deltaTime);
            if (pitch) audioSource.pitch = Mathf.Lerp(audioSource.pitch, pitchMassimo, deltaTime);
            fermo = false;

        }
        else
        {
            // The target is linear in the squared displacement: with a threshold of 0.04, a
            // squared step of 0.01 aims a quarter of the way from volumeMinimo to volumeMassimo.
            audioSource.volume = Mathf.Lerp(audioSource.volume, Mathf.Lerp(volumeMinimo, volumeMassimo, (posizione.sqrMagnitude - 0) / (deltaPosizionePerVariazioneMassima - 0)), deltaTime);
            if (pitch) audioSource.pitch = Mathf.Lerp(audioSource.pitch, Mathf.Lerp(pitchMinimo, pitchMassimo, (posizione.sqrMagnitude - 0) / (deltaPosizionePerVariazioneMassima - 0)), deltaTime);
            fermo = false;

        }

    }

    private void Reset()
    {
        audioSource = GetComponent<AudioSource>();
        // GetComponentInParent also checks this object, so the nearest Rigidbody on it or above it
        // becomes the target.
        Rigidbody rigidbodyGenitore = transform.GetComponentInParent<Rigidbody>();
        if (rigidbodyGenitore != null) target = rigidbodyGenitore.transform;
    }

    private void OnValidate()
    {
        // Outside Play mode, one Awake and Update pass applies inspector changes to volume and
        // pitch at once; it needs target and audioSource assigned.
        if (Application.isPlaying) return;

        Awake();
        Update();
    }
}
