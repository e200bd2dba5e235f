using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TweenTests : EngineTest
{
    static float Liscia(float t) => LorrariaTween.Istanza.curvaAnimazioneSmooth.Evaluate(t);

    [Fact]
    public void EachTweenReachesItsEndAlongItsCurveAndCallsBackAtStartEachStepAndEnd()
    {
        var pezzo = new GameObject("Pezzo");
        SpriteRenderer sprite = pezzo.AddComponent<SpriteRenderer>();
        var ruota = new GameObject("Ruota");
        CanvasGroup gruppo = new GameObject("Menu").AddComponent<CanvasGroup>();
        AudioSource audio = new GameObject("Musica").AddComponent<AudioSource>();
        LorrariaTween.Muovi(pezzo, new Vector3(3, 0, 0), 1);
        LorrariaTween.Scala(pezzo, 2f, 1);
        LorrariaTween.Ruota(ruota, new Vector3(0, 0, 90), 1);
        LorrariaTween.Colore(sprite, Color.red, 1);
        LorrariaTween.Alpha(gruppo, 0, 1);
        LorrariaTween.Audio(audio, 0, 1);
        var eventi = new List<string>();
        var valori = new List<float>();
        Tween valore = LorrariaTween.Valore(pezzo, 0, 10, 1);
        valore.InvocaPrimaDelAvvio(() => eventi.Add("avvio"));
        valore.InvocaOgniVolta(v => valori.Add(v));
        valore.InvocaAlCompletamento(() => eventi.Add("fine"));

        Engine.Run(0.25f);
        Assert.Equal(3 * Liscia(0.25f), pezzo.transform.position.x, 3);
        Assert.Equal(1 + Liscia(0.25f), pezzo.transform.localScale.y, 3);
        Assert.Equal(Quaternion.LerpUnclamped(Quaternion.identity, Quaternion.Euler(0, 0, 90), Liscia(0.25f)).eulerAngles.z, ruota.transform.eulerAngles.z, 3);
        Assert.Equal(1 - Liscia(0.25f), sprite.color.g, 3);
        Assert.Equal(1 - Liscia(0.25f), gruppo.alpha, 3);
        Assert.Equal(1 - Liscia(0.25f), audio.volume, 3);
        Assert.Equal(15, valori.Count);
        Assert.Equal(10 * Liscia(0.25f), valori[^1], 3);
        Assert.Equal(new[] { "avvio" }, eventi);

        Engine.Run(1);
        Assert.Equal(new Vector3(3, 0, 0), pezzo.transform.position);
        Assert.Equal(new Vector3(2, 2, 2), pezzo.transform.localScale);
        Assert.Equal(90, ruota.transform.eulerAngles.z, 3);
        Assert.Equal(Color.red, sprite.color);
        Assert.Equal(0, gruppo.alpha);
        Assert.Equal(0, audio.volume);
        Assert.Equal(new[] { "avvio", "fine" }, eventi);
        Assert.Equal(10, valori[^1]);
        Assert.Empty(LorrariaTween.Istanza.listaTween);
    }

    [Fact]
    public void ChainedTweensRunInTurnAnInvertedOneComesBackAndPauseResumeCancelAndDelayedCallDoSo()
    {
        var pezzo = new GameObject("Pezzo");
        Tween catena = LorrariaTween.Muovi(pezzo, new Vector3(1, 0, 0), 0.5f);
        catena.Concatena(LorrariaTween.Muovi(pezzo, new Vector3(1, 2, 0), 0.5f));
        var pulsante = new GameObject("Pulsante");
        LorrariaTween.Punch(pulsante, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
        var pausato = new GameObject("Pausato");
        LorrariaTween.Scala(pausato, 3f, 1);
        var cancellato = new GameObject("Cancellato");
        bool cancellatoFinito = false;
        LorrariaTween.Scala(cancellato, 3f, 1).InvocaAlCompletamento(() => cancellatoFinito = true);
        bool chiamato = false;
        LorrariaTween.DelayedCall(null, () => chiamato = true, 0.75f);

        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 0, 0), pezzo.transform.position);
        Assert.Equal(1.5f, pulsante.transform.localScale.x, 3);
        Assert.False(chiamato);
        LorrariaTween.Pausa(pausato);
        LorrariaTween.Cancella(cancellato);
        float scalaPausata = pausato.transform.localScale.x, scalaCancellata = cancellato.transform.localScale.x;

        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 2, 0), pezzo.transform.position);
        Assert.Equal(Vector3.one, pulsante.transform.localScale);
        Assert.Equal(scalaPausata, pausato.transform.localScale.x);
        Assert.True(chiamato);

        LorrariaTween.Riprendi(pausato);
        Engine.Run(0.6f);
        Assert.Equal(3, pausato.transform.localScale.x);
        Assert.Equal(scalaCancellata, cancellato.transform.localScale.x);
        Assert.False(cancellatoFinito);
        Assert.False(LorrariaTween.IsTweening(pezzo));
    }
}
