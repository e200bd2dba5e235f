/*
 * Animates one cat paw on the track with coroutines: one slides it from outside to the centre,
 * another strikes it from its raised point down to its target and back, resizing its shadow with
 * the height. The physical collider is on from arrival until impact. The damage object is on only
 * for a short window at the bottom. isOccupata is cleared at impact and isAbbassandoZampa marks a
 * strike in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;

public class ZampaGatto : MonoBehaviour
{
   
    [Header("Animazione")]
    public float scalaAlto;
    public float scalaBasso;
    public float velocitaZampaGiu;
    public AnimationCurve curvaZampaGiu;
    public AnimationCurve curvaZampaGiuScala;
    public float velocitaZampaSu;
    public AnimationCurve curvaZampaSu;
    public float velocitaEntrata;
    public AnimationCurve curvaEntrata;
    public float velocitaUscita;
    public AnimationCurve curvaUscita;

    public Color[] coloriCasuali;
    [Header("Riferimenti")]
    public AudioClip[] suoniSlap;

    public CapsuleCollider2D colliderZampaFisico;
    public GameObject colliderDanno;
    public SortingGroup sortingGroup;

    public GameObject strisce;
    public SpriteRenderer innerZampaRenderer;
    public SpriteRenderer zampaRenderer;

    public Transform zampa;
    public Transform ombra;
    public Transform posizioneZampaGiu;
    public Transform posizioneZampaSu;
    public Transform posizioneFuori;
    public Transform posizioneLato;
    public Transform posizioneCentrale;
    public GameObject bloccoX;

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_20;

    [ReadOnly]
    public bool isOccupata;

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_21;
    private bool isAbbassandoZampa;

    /// <summary>The timeline that brings the paw in and out (ControllerTopolini.EntraZampa plays it).</summary>
    public TimelineZampa entraOutro;

    /// <summary>The paw's mesh, shown while it plays: no other paw comes in meanwhile.</summary>
    public GameObject controlMesh => zampa.gameObject;

    /// <summary>The moving paw, whose side of the track the mice are on when it comes in.</summary>
    public Transform bambino => zampa;

    /// <summary>Where the paw means to strike.</summary>
    public Transform posizioneZampaIntenzione => posizioneZampaGiu;

    void Start()
    {
        // Out of the track, harmless and hidden until its timeline brings it in, in one of the
        // random colours.
        Colora();
        zampa.position = posizioneFuori.position;
        colliderZampaFisico.enabled = false;
        colliderDanno.SetActive(false);
        controlMesh.SetActive(false);
    }

    public void EntraEditor()
    {
        this.Entra(0);
    }

    void Colora()
    {
        // One colour is drawn and given to both renderers, so the inner and outer paw always
        // match.
        var randomColor = coloriCasuali.GetRandomElement();
        this.innerZampaRenderer.color = randomColor;
        this.zampaRenderer.color = randomColor;
    }

    public void Entra(float posizione)
    {
        StartCoroutine(EntraCoroutine(posizione));
    }

    IEnumerator EntraCoroutine(float posizione)
    {
        zampa.position = posizioneFuori.position;
        // i counts down from 1 to 0 by velocitaEntrata per second, and curvaEntrata maps it to a
        // point between centre (0) and outside (1); at velocitaEntrata 2 the entry lasts about
        // half a second.
        for (float i = 1; i >= 0; i -= this.velocitaEntrata * Time.deltaTime)
        {
            zampa.position = Vector3.Lerp(
                posizioneCentrale.position,
                posizioneFuori.position,
                this.curvaEntrata.Evaluate(i)
            );
            // The shadow stays at full-height size while the paw slides in.
            this.ombra.localScale = Vector3.one * this.scalaAlto;
            yield return null;
        }

        // Only a paw that has arrived gets its physical collider.
        this.colliderZampaFisico.enabled = true;
    }

    public void AbbassaZampa()
    {
        StartCoroutine(AbbassaZampaCoroutine());
    }

    IEnumerator AbbassaZampaCoroutine()
    {
        this.isAbbassandoZampa = true;
        var randomClip = this.suoniSlap.GetRandomElement();
        GameController.instance.audioHandler.sourceGioco.PlayOneShot(randomClip);
        // The strike always starts from the raised point, wherever the paw was.
        zampa.position = posizioneZampaSu.position;
        // i climbs by velocitaZampaGiu per second: curvaZampaGiu moves the paw down while
        // curvaZampaGiuScala shrinks the shadow from scalaAlto to scalaBasso.
        for (float i = 0; i < 1; i += this.velocitaZampaGiu * Time.deltaTime)
        {
            zampa.position = Vector3.Lerp(
                posizioneZampaSu.position,
                posizioneZampaGiu.position,
                this.curvaZampaGiu.Evaluate(i)
            );
            this.ombra.localScale = Vector3.one * Mathf.Lerp(
                this.scalaAlto,
                this.scalaBasso,
                this.curvaZampaGiuScala.Evaluate(i)
            );
            yield return null;
        }

        // At impact the physical collider is swapped for the damage object and the shadow is
        // hidden, as the paw covers it.
        this.colliderZampaFisico.enabled = false;
        this.colliderDanno.SetActive(true);
        this.ombra.gameObject.SetActive(false);

        // The paw counts as free from the moment it lands, before it has risen.
        this.isOccupata = false;

        // The damage object stays on for just 0.05 seconds.
        yield return new WaitForSeconds(.05f);

        this.colliderDanno.SetActive(false);
        for (float i = 0; i < 1; i += this.velocitaZampaSu * Time.deltaTime)
        {
            zampa.position = Vector3.Lerp(
                posizioneZampaGiu.position,
                posizioneZampaSu.position,
                this.curvaZampaSu.Evaluate(i)
            );
            // The rise reuses curvaZampaGiuScala with the ends swapped, so the shadow grows back
            // as the paw lifts.
            this.ombra.localScale = Vector3.one * Mathf.Lerp(
                this.scalaBasso,
                this.scalaAlto,
                this.curvaZampaGiuScala.Evaluate(i)
            );
            yield return null;
        }

        // The shadow reappears and the strike flag clears only once the paw is back up.
        this.ombra.gameObject.SetActive(true);
        this.isAbbassandoZampa = false;
    }
}
