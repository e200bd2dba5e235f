/*
 * Tutorial video screen: Initialize sets its title key for each game, and Chiudi goes back to the
 * game screen.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class MenuTutorialVideo : MenuInterfaccia
{
    public Image immagineBanner;
    public Image immagineBannerMirror;
    public Image immagineMaschera;

    public RawImage backgroundImage;
    public Traduzione_UI gameName;

    public VideoStreaming videoStreaming;

    public void Initialize(Gioco gioco)
    {
        this.gameName.chiave = gioco.stringaGioco;
    }

    public override void Chiudi()
    {
        // That screen's Entra plays its entrance only when the screen is inactive; if it is still
        // active, Entra acts on the player count instead.
        gioco.menuGiocoSelezionato.Entra();
        this.gameObject.SetActive(false);
    }
}
