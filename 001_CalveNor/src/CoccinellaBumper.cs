using System.Collections.Generic;
using UnityEngine;

public class CoccinellaBumper : MonoBehaviour
{
    public float potenza;
    public float velocitaAperturaAli;
    public float velocitaChiusuraAli;
    public AnimationCurve curvaAperturaAli;
    public AnimationCurve curvaChiusuraAli;
    public AudioClip suonoCoccinella;
    public GameObject alaSinistra;
    public GameObject alaDestra;
    /// <summary>
    /// Private, so the Inspector never sets it and it keeps its default until code assigns it.
    /// </summary>
    private Quaternion rotazioneAlaIniziale;
    public Transform rotazioneAlaDestra;
    public Transform rotazioneAlaSinistra;
    private bool isAnimando;
    [ButtonInspector(nameof(inspector_bottone_25), "+", true)]
    [EnableInPlayMode]
    [SerializeField] private bool inspector_bottone_25;


    private void Start()
    {
        // Both wings rest folded in one pose, which they close back to.
        rotazioneAlaIniziale = alaDestra.transform.localRotation;
    }

    /// <summary>
    /// Unity calls this only when this object's collider touches another, with a Rigidbody2D on at
    /// least one of the two. The ball is kicked straight away from the ladybug's centre, which
    /// opens its wings.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collider)
    {
        Rigidbody2D palla = collider.rigidbody;
        if (palla == null)
            return;
        palla.AddForce((palla.position - (Vector2)transform.position).normalized * potenza, ForceMode2D.Impulse);
        if (suonoCoccinella != null)
            GameManager.instance.audioManager.SuonaEffetto(suonoCoccinella, 1f, 0f);
        ApriAli();
    }

    /// <summary>A hit while the wings are still moving does not start them again.</summary>
    private void ApriAli()
    {
        if (isAnimando)
            return;
        StartCoroutine(CoroutineColpita());
    }

    //coroutines
    /// <summary>
    /// The wings turn from rest to their open poses (rotazioneAlaDestra, rotazioneAlaSinistra) along
    /// curvaAperturaAli, then back along curvaChiusuraAli; each speed is the share of its move made
    /// in a second.
    /// </summary>
    private System.Collections.IEnumerator CoroutineColpita()
    {
        isAnimando = true;
        for (float t = 0; t < 1; t += Time.deltaTime * velocitaAperturaAli)
        {
            float k = curvaAperturaAli.Evaluate(t);
            alaDestra.transform.localRotation = Quaternion.LerpUnclamped(rotazioneAlaIniziale, rotazioneAlaDestra.localRotation, k);
            alaSinistra.transform.localRotation = Quaternion.LerpUnclamped(rotazioneAlaIniziale, rotazioneAlaSinistra.localRotation, k);
            yield return null;
        }
        for (float t = 0; t < 1; t += Time.deltaTime * velocitaChiusuraAli)
        {
            float k = curvaChiusuraAli.Evaluate(t);
            alaDestra.transform.localRotation = Quaternion.LerpUnclamped(rotazioneAlaDestra.localRotation, rotazioneAlaIniziale, k);
            alaSinistra.transform.localRotation = Quaternion.LerpUnclamped(rotazioneAlaSinistra.localRotation, rotazioneAlaIniziale, k);
            yield return null;
        }
        alaDestra.transform.localRotation = alaSinistra.transform.localRotation = rotazioneAlaIniziale;
        isAnimando = false;
    }
}
