using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BottoneTransizioneTests : EngineTest
{
    /// <summary>
    /// Counters shared with the listener lambdas; they add up across the whole test, so each later
    /// assertion includes the earlier events.
    /// </summary>
    int tap, lungo, premuto, rilasciato, trascinato;

    Bottone CreaBottone(out Transform grafica, out AudioClip suonoTap)
    {
        var audio = new GameObject("Audio");
        audio.SetActive(false);
        // Sound needs an AudioManager; the test later finds the tap clip playing on one of
        // AudioManager.Instance's child AudioSources.
        audio.AddComponent<AudioManager>().numeroCanali = 2;
        audio.SetActive(true);

        var oggetto = new GameObject("Bottone");
        oggetto.SetActive(false);
        grafica = BootScene.Figlio<Image>(oggetto, "Grafica").transform;
        Bottone bottone = oggetto.AddComponent<Bottone>();
        // With a 0.5 s threshold, a press held 0.3 s stays a tap, while one held 0.6 s counts as a
        // long press.
        bottone.sogliaLongPress = 0.5f;
        bottone.SUONO = true;
        suonoTap = AudioClip.Create("tap", 44100, 1, 44100, false);
        bottone.suono.onTap.suono = suonoTap;
        bottone.suono.onTap.pitch = bottone.suono.onTap.volume = 1;
        // On press the graphic scales to 0.8 over 0.2 s, and on release back to 1 over 0.2 s; each
        // Run(0.3f) is longer than that, so the scale has settled when it is checked.
        var elemento = new Bottone.Elemento
        {
            gameObject = grafica.gameObject,
            SCALA = true,
            scala = new Bottone.Elemento.Scala
            {
                valorePremuto = new Vector3(0.8f, 0.8f, 0.8f),
                valoreDisattivato = Vector3.one,
                onPress = new ParametriAnimazione { durata = 0.2f },
                onRelease = new ParametriAnimazione { durata = 0.2f },
                onCancel = new ParametriAnimazione(),
                onActivate = new ParametriAnimazione(),
                onDeactivate = new ParametriAnimazione(),
            },
        };
        bottone.AggiungiElementoRuntime(elemento);
        bottone.callback.onTap.AddRuntimeListener(() => tap++);
        bottone.callback.onLongPress.AddRuntimeListener(() => lungo++);
        bottone.callback.onPress.AddRuntimeListener(() => premuto++);
        bottone.callback.onRelease.AddRuntimeListener(() => rilasciato++);
        bottone.callback.onBeginDrag.AddRuntimeListener(() => trascinato++);
        oggetto.SetActive(true);
        // Activates the button and steps one frame so it is ready before the first press.
        bottone.Attiva(true);
        Engine.Step();
        return bottone;
    }

    [Fact]
    public void AButtonAnswersTapLongPressAndDragWithItsAnimationAndSoundUnlessOff()
    {
        Bottone bottone = CreaBottone(out Transform grafica, out AudioClip suonoTap);

        bottone.OnPointerDown();
        Engine.Run(0.3f);
        Assert.Equal(0.8f, grafica.localScale.x, 3);
        bottone.OnPointerUp();
        Engine.Run(0.3f);
        Assert.Equal(1f, grafica.localScale.x, 3);
        Assert.Equal((1, 1, 1), (tap, premuto, rilasciato));
        Assert.Contains(AudioManager.Instance.GetComponentsInChildren<AudioSource>(), s => s.clip == suonoTap && s.isPlaying);

        // Held 0.6 s, past the threshold: the long press fires, tap stays 1, and the release is
        // still counted.
        bottone.OnPointerDown();
        Engine.Run(0.6f);
        bottone.OnPointerUp();
        Assert.Equal((1, 1, 2), (tap, lungo, rilasciato));

        // A drag begun between down and up stops the tap but not the release callback.
        bottone.OnPointerDown();
        bottone.OnBeginDrag();
        bottone.OnPointerUp();
        Assert.Equal((1, 1, 3), (tap, trascinato, rilasciato));

        // Once disabled, down and up reach no callback: tap, press and release counts stay at 1, 3
        // and 3.
        bottone.Disattiva(true);
        bottone.OnPointerDown();
        bottone.OnPointerUp();
        Assert.Equal((1, 3, 3), (tap, premuto, rilasciato));
    }

    static Transizione CreaTransizione(string nome)
    {
        var oggetto = new GameObject(nome);
        oggetto.SetActive(false);
        oggetto.AddComponent<CanvasGroup>();
        Transizione transizione = oggetto.AddComponent<Transizione>();
        // Both the enter and the exit animation change scale and opacity over 1 s each.
        foreach (Transizione.AnimazioneCompleta animazione in new[] { transizione.animazioneEntrata, transizione.animazioneUscita })
        {
            animazione.SCALA = animazione.OPACITA = true;
            animazione.scala.parametri.durata = animazione.opacita.parametri.durata = 1;
        }
        oggetto.SetActive(true);
        return transizione;
    }

    [Fact]
    public void ATransitionAnimatesEnterExitAndChangeOverItsTimeAndCallsBackOnce()
    {
        Transizione transizione = CreaTransizione("Schermata");
        int entrate = 0, uscite = 0;

        transizione.Appari(() => entrate++);
        // Half of a one-second animation: scale and alpha near 0.5 (one-decimal tolerance), and
        // the callback has not run yet.
        Engine.Run(0.5f);
        Assert.Equal(0.5f, transizione.transform.localScale.x, 1);
        Assert.Equal(0.5f, transizione.GetComponent<CanvasGroup>().alpha, 1);
        Assert.Equal(0, entrate);
        Engine.Run(1);
        Assert.Equal(1f, transizione.transform.localScale.x, 3);
        Assert.Equal(1, entrate);

        transizione.Scompari(() => uscite++);
        // The object stays active during the exit and is deactivated only after it ends; each
        // callback runs exactly once.
        Engine.Run(0.5f);
        Assert.True(transizione.gameObject.activeSelf);
        Engine.Run(1);
        Assert.False(transizione.gameObject.activeSelf);
        Assert.Equal((1, 1), (entrate, uscite));

        var daChiudere = CreaTransizione("Prima").gameObject.AddComponent<MenuInterfaccia>();
        var daAprire = CreaTransizione("Seconda").gameObject.AddComponent<MenuInterfaccia>();
        daChiudere.transizione = daChiudere.GetComponent<Transizione>();
        daAprire.transizione = daAprire.GetComponent<Transizione>();
        // The menu to open starts inactive; the checks show it active after 0.5 s, and after 1 s
        // the old menu is inactive and the new one at full scale.
        daAprire.gameObject.SetActive(false);
        daChiudere.transizione.IniziaCambiaMenu(daChiudere, daAprire, 0.5f, 0, 0.5f, 0.25f);
        Engine.Run(0.5f);
        Assert.True(daAprire.gameObject.activeSelf);
        Engine.Run(0.5f);
        Assert.False(daChiudere.gameObject.activeSelf);
        Assert.Equal(1f, daAprire.transform.localScale.x, 3);
    }
}
