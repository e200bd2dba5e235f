/*
 * Moves a ship's shield anchor up and down, steered by touch for a human ship or by chasing the
 * nearest cannonball for a CPU ship. posizioneVoluta holds the target height. Each frame it is
 * clamped between the y positions of two marker transforms, then written to the anchor less 0.5.
 * Colpito flashes the hull after a shield hit and clears the tag the controller checks; Danno
 * reports damage to the controller along with the matching player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RDG;

public class NavePirata : MonoBehaviour
{

    public ControllerPirati controller;

    public SpriteRenderer scafoNave;
    Color coloreScafo;

    public Color coloreScafoColpito;

    public Transform[] vincoliMassimoScudo;

    public Transform scudo;

    public Transform scudoMesh;
    public float velocitaLerp;

    public float modificatoreRotazione;

    public bool CPU;
    [Range(0, 100)]
    public float difficoltaCPU;
    float velocitaLerpMassima;

    public Transform ancora;
    public Touchable touchable;

    public AudioClip[] suoniScudo;

    public Transform rotazioneMinima, rotazioneMassima;

    float posizioneVoluta;

    Tocco toccoCheHaPremuto;

    public void SetCPU()
    {
        if (CPU == true)
        {
            // For example, velocitaLerp 4 gives a maximum of about 3.0, and difficoltaCPU 25 then
            // leaves about 2.25.
            velocitaLerpMassima = velocitaLerp / 1.333f;
            velocitaLerp = velocitaLerpMassima * (1 - (difficoltaCPU / 100));
        }
    }

    void Start()
    {
        coloreScafo = scafoNave.color;

        // With the 0.5 taken off in Update, this starting value puts the anchor at y 0.
        posizioneVoluta = 0.5f;

        if (CPU == false)
            touchable.dragMe += OnPress;
    }

    void Update()
    {
        if (CPU == true)
        {
            if (controller.palleInGioco > 0)
            {
                // Moves the target toward itself plus a 3.5th of the gap between the ball and the
                // shield. For example, a gap of 1.4 gives 0.4; at velocitaLerp 3 and a frame of
                // 0.02 s, the target moves 0.024. The palleInGioco check keeps the list lookup off
                // an empty list.
                posizioneVoluta = Mathf.Lerp(posizioneVoluta,
                    posizioneVoluta + (TrovaPallaPiuVicina().position.y - scudoMesh.position.y) / 3.5f, velocitaLerp * Time.deltaTime);
            }
        }
        else
        {
            if (toccoCheHaPremuto != null)
            {
                posizioneVoluta = RDGGesturesAssistant.screenToNormalized(toccoCheHaPremuto.finger.screenPosition).y;
            }
        }

        // The clamp compares the target with the world y of the two markers.
        if (posizioneVoluta < rotazioneMinima.position.y)
            posizioneVoluta = rotazioneMinima.position.y;

        if (posizioneVoluta > rotazioneMassima.position.y)
            posizioneVoluta = rotazioneMassima.position.y;

        // Keeps the anchor's own x and takes z from the ship.
        ancora.transform.position = new Vector3(ancora.transform.position.x, posizioneVoluta - 0.5f, transform.position.z);
    }

    public Transform TrovaPallaPiuVicina()
    {
        // Starts from the first ball in play; the loop keeps the closest ball that is farther than
        // 0.5 from the ship, so a ball touching the ship is not chased.
        Transform pallaPiuVicina = controller.poolPalleCannone.pezziInGioco[0].transform;

        for (int i = 0; i < controller.poolPalleCannone.pezziInGioco.Count; i++)
        {
            float distanzaPallaPiuVicina = Vector3.Distance(pallaPiuVicina.position, transform.position);
            float distanzaPallaCorrente = Vector3.Distance(controller.poolPalleCannone.pezziInGioco[i].transform.position, transform.position);

            if (distanzaPallaCorrente < distanzaPallaPiuVicina && distanzaPallaCorrente > 0.5f)
                pallaPiuVicina = controller.poolPalleCannone.pezziInGioco[i].transform;

            // When the pool reports no active balls, the ship's own transform is returned, so the
            // CPU offset becomes the gap between the ship and its shield.
            if (controller.poolPalleCannone.attiviInGioco == 0)
                pallaPiuVicina = transform;
        }

        return pallaPiuVicina;
    }

    public void OnPress(Tocco tocco)
    {
        // A second touch is ignored until OnRelease clears the first one.
        if (toccoCheHaPremuto == null)
        {
            toccoCheHaPremuto = tocco;

            posizioneVoluta = RDGGesturesAssistant.screenToNormalized(toccoCheHaPremuto.finger.screenPosition).y;
        }
    }

    public void OnKeep(Tocco tocco)
    {
        if (toccoCheHaPremuto == tocco)
        {
            // Eases the target toward the finger's normalized y plus its last movement.
            posizioneVoluta = Mathf.Lerp(posizioneVoluta, (RDGGesturesAssistant.screenToNormalized(toccoCheHaPremuto.finger.screenPosition).y + toccoCheHaPremuto.deltaPosition.y), velocitaLerp * Time.deltaTime);
        }
    }

    public void OnRelease(Tocco tocco)
    {
        if (toccoCheHaPremuto == tocco)
        {
            toccoCheHaPremuto = null;
        }
    }

    public void Colpito()
    {
        Manager.Audio.PlaySound(suoniScudo[Random.Range(0, suoniScudo.Length)]);

        // Clearing the tag stops the controller's Update from calling this again for the same hit.
        gameObject.tag = "Untagged";

        StartCoroutine(Co());
        IEnumerator Co()
        {
            // Runs six steps of 0.1 s, with the hit colour on the odd steps, so the flash lasts
            // about 0.6 s.
            for (int i = 0; i <= 5; i++)
            {
                scafoNave.color = i % 2 == 1 ? coloreScafoColpito : coloreScafo;

                yield return new WaitForSeconds(.1f);
            }

            scafoNave.color = coloreScafo;
        }
    }

    public void Danno()
    {
        Manager.Audio.PlaySound(controller.suoniDanneggiamento[Random.Range(0, controller.suoniDanneggiamento.Length)]);

        // A CPU ship passes the CPU as the damaged player.
        if (CPU == true)
            controller.Colpito(Giocatore.CPU);
        else
            controller.Colpito(gameObject == controller.naveRossa.gameObject ? Partita.Instance.giocatore1 : Partita.Instance.giocatore2);
    }
}
