/*
 * Start screen: entering it runs the normal transition and loads a video banner unless ads were
 * removed. Either play button stores the targeted-ads choice and closes the screen with an exit
 * transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MenuStart : MenuInterfaccia
{
	public void Start()
	{

    }

    public override void Entra(Action callback = default)
    {
        base.Entra(callback);

        if (GlobalData.instance.rimuoviAdsPremuto == false)
            gioco.scriptAdsInGioco.CaricaVideoBanner(0);
    }

    /// <summary>
    /// Play accepts targeted ads; the other button refuses them. Either closes the screen.
    /// </summary>
    public void PlayPressed()
    {
        Close(true);
    }

    public void PlayRejectPressed()
    {
        Close(false);
    }

    private void Close(bool targetedAds)
    {
        StartCoroutine(CloseCo(targetedAds));
    }

    private IEnumerator CloseCo(bool targetedAds)
    {
        // The choice is stored before the exit begins.
        gioco.scriptAdsInGioco.targetedAds = targetedAds;
        Chiudi();
        // The loop never ends; the coroutine yields every frame until Unity stops it, for example
        // when the object is deactivated or destroyed.
        while (true)
        {
            yield return null;
        }
    }
    
    public override void Chiudi()
    {
        // Only plays the exit; no next screen is named here.
        transizione.IniziaEsci(this);
	}
}
