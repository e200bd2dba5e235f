/*
 * Checks Punch, Shaker and SpriteGroup. Punch started at start swells the scale and settles back
 * to 1, and switching its object off mid-play freezes the scale. A Shaker one-shot moves the
 * object and returns it exactly to its start. SpriteGroup collects its children's renderers,
 * applies a colour and an alpha to all of them, and restores the recorded ones.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The outside tween packages as the project's built files use them (Punch through DOTween), and
/// the shaker and sprite group of SpriteGroup.cs.
/// </summary>
public class TweenEsterniTests : EngineTest
{
    [Fact]
    public void PunchSwellsTheScaleOverItsTimeSettlesAndDisablingKillsIt()
    {
        var bottone = new GameObject("Bottone");
        Punch punch = bottone.AddComponent<Punch>();
        // With onStart set, the first step begins the punch, and the scale is already above 1.2.
        // After half a second it is back to 1.
        punch.onStart = true;
        punch.scalaDaRaggiungere = 0.5f;
        punch.tempo = 50;
        punch.curvaAnimazione = AnimationCurve.Linear(0, 0, 1, 1);

        Engine.Step();
        Assert.True(bottone.transform.localScale.x > 1.2f);
        Engine.Run(0.5f);
        Assert.Equal(1f, bottone.transform.localScale.x, 4);

        // The punch is switched off one step after Play and switched back on. The scale stays
        // where it stopped, which is not 1.
        punch.Play();
        Engine.Step();
        bottone.SetActive(false);
        Engine.Step();
        bottone.SetActive(true);
        float scalaFermata = bottone.transform.localScale.x;
        Engine.Run(0.5f);
        Assert.NotEqual(1f, scalaFermata);
        Assert.Equal(scalaFermata, bottone.transform.localScale.x);
    }

    [Fact]
    public void ShakerShakesAndSettlesAndSpriteGroupColoursItsParts()
    {
        var telecamera = new GameObject("Telecamera");
        Vector3 inizio = new Vector3(1, 2, -10);
        telecamera.transform.localPosition = inizio;
        Shaker shaker = telecamera.AddComponent<Shaker>();
        shaker.modificatoreIntensita = Vector3.one;
        shaker.Attiva();
        // One step after the one-shot the position has moved, but by no more than 1. After 0.6
        // seconds it is exactly back at the start and listaOneShot is empty.
        shaker.OneShot(1f, 0.5f);

        Engine.Step();
        float scostamento = Vector3.Distance(inizio, telecamera.transform.localPosition);
        Assert.InRange(scostamento, 1e-4f, 1f);
        Engine.Run(0.6f);
        Assert.Equal(inizio, telecamera.transform.localPosition);
        Assert.Empty(shaker.listaOneShot);

        var pavimento = new GameObject("Pavimento");
        new GameObject("Mattonella1", typeof(SpriteRenderer)).transform.SetParent(pavimento.transform);
        new GameObject("Mattonella2", typeof(SpriteRenderer)).transform.SetParent(pavimento.transform);
        SpriteGroup gruppo = pavimento.AddComponent<SpriteGroup>();
        // The children are collected first and their colours, white, recorded. Red then half alpha
        // gives (1, 0, 0, 0.5) on both, and resetting brings back white.
        gruppo.PrendiChildren();
        gruppo.ImpostaValoriIniziali();
        gruppo.SetColore(Color.red);
        gruppo.SetAlfa(0.5f);

        Assert.Equal(2, gruppo.listaSpriteRenderer.Length);
        Assert.All(gruppo.listaSpriteRenderer, parte => Assert.Equal(new Color(1, 0, 0, 0.5f), parte.color));
        gruppo.ReimpostaValoriIniziali();
        Assert.All(gruppo.listaSpriteRenderer, parte => Assert.Equal(Color.white, parte.color));
    }
}
