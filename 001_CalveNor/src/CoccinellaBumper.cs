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
    }

    /// <summary>
    /// Unity calls this only when this object's collider touches another, with a Rigidbody2D on at
    /// least one of the two.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collider)
    {

    }

    private void ApriAli()
    {

    }

    //coroutines
    private System.Collections.IEnumerator CoroutineColpita()
    {
        return null;
    }
}
