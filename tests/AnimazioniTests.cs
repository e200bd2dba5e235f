/*
 * Drives each animation component from a test through a linear 0-to-1 curve and checks its
 * transform at set times, while counters bumped by animation events show when each event fired.
 * Engine.Step and Engine.Run advance simulated time, so every expected value is the curve's value
 * at that moment: for example a scale from 1 toward 2 reads 1.5 halfway. The last test checks that
 * a squash played once stops at its curve's end.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>
/// The animation helpers on objects of their own, each running a linear curve from 0 to 1, with
/// one event counted by the test.
/// </summary>
public class AnimazioniTests : EngineTest
{
    /// <summary>
    /// Counters bumped by the events of each animation, read back in the assertions.
    /// </summary>
    int scala, muovi, rotazione, pendolo;

    /// <summary>
    /// Wraps an action in an animation event whose UnityEvent calls it, so a test can count how
    /// often the event fired.
    /// </summary>
    EventoAnimazione Conta(System.Action azione)
    {
        var evento = new UnityEvent();
        evento.AddListener(() => azione());
        return new EventoAnimazione { evento = evento };
    }

    [Fact]
    public void ScaleMoveAndSquashFollowTheirCurveAndFireTheirEvents()
    {
        Scala scalaAnimata = new GameObject("Scala").AddComponent<Scala>();
        scalaAnimata.scalaFinale = new Vector3(2, 2, 2);
        scalaAnimata.curva = AnimationCurve.Linear(0, 0, 1, 1);
        // The single event sits at progress 1, so it fires only at the curve's end: the count is 0
        // at half a second and 1 after the whole second.
        scalaAnimata.offsetAnimazione = 1;
        EventoAnimazione fineScala = Conta(() => scala++);
        fineScala.percentualeProgresso = 1;
        scalaAnimata.eventiAnimazione = new[] { fineScala };

        Muovi movimento = new GameObject("Muovi").AddComponent<Muovi>();
        movimento.vettoreMovimento = new Vector3(4, 0, 0);
        movimento.velocita = 1;
        movimento.curva = AnimationCurve.Linear(0, 0, 1, 1);
        InvokeAttachment bersaglio = new GameObject("Bersaglio").AddComponent<InvokeAttachment>();
        bersaglio.evento = new UnityEvent();
        bersaglio.evento.AddListener(() => muovi++);
        // This event calls another object's InvokeAttachment at 0.42 of the curve, so the count is
        // already 1 at half a second.
        movimento.eventiAnimazione = new[] { new EventoAnimazione { eventoRisultante = bersaglio, valoreLancio = 0.42f } };

        SquashStretch squash = new GameObject("Squash").AddComponent<SquashStretch>();
        squash.stretch = 0.5f;
        squash.modificatore = 1;
        squash.asse = Asse.y;
        squash.velocita = 1;
        squash.curva = AnimationCurve.Linear(0, 0, 1, 1);
        var polvere = new GameObject("Polvere");
        // At 0.4 of the curve this event spawns the dust object; the check at half a second
        // expects one child under the squash.
        squash.eventiAnimazione = new[] { new EventoAnimazione { attivo = true, percentualeProgresso = 0.4f, spawn = true, go_spawn = polvere } };
        // One frame passes before any PlayOneShot.
        Engine.Step();

        scalaAnimata.PlayOneShot();
        movimento.PlayOneShot();
        squash.PlayOneShot();
        Engine.Run(0.5f);
        // Worked values at half a second on linear curves: scale 1 + (2 - 1) * 0.5 = 1.5, position
        // 4 * 0.5 = 2, squash y 1 + 0.5 * 0.5 = 1.25.
        Assert.Equal(1.5f, scalaAnimata.transform.localScale.x, 0.02f);
        Assert.Equal(2f, movimento.transform.position.x, 0.1f);
        Assert.Equal(1.25f, squash.transform.localScale.y, 0.01f);
        Assert.Equal((0, 1, 1), (scala, muovi, squash.transform.childCount));

        // The extra 0.1 s past the curve's end leaves the scale exactly at its final value, with
        // play stopped.
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(2, 2, 2), scalaAnimata.transform.localScale);
        Assert.False(scalaAnimata.isPlaying);
        Assert.Equal(1, scala);

        AnimationCurve smooth = CurvaAnimazione.TipoCurva(TipoCurvaAnimazione.Smooth);
        Assert.Equal((1f, 1f), (smooth.KeyframeCycle(), smooth.Evaluate(1)));
        // The smooth preset passes through 0.75 at half its time, unlike the linear 0.5.
        Assert.Equal(0.75f, smooth.Evaluate(0.5f), 3);
    }

    [Fact]
    public void RotationAndPendulumTurnAlongTheirCurveAndFireTheirEvents()
    {
        Rotazione rotante = new GameObject("Rotazione").AddComponent<Rotazione>();
        rotante.tipoRotazione = Rotazione.TipoRotazione.Curva;
        rotante.curva = AnimationCurve.Linear(0, 0, 1, 1);
        rotante.velocita = 0.1f;
        // The rotation plays from the start with no PlayOneShot; the pendulum waits for one.
        rotante.isPlaying = true;
        rotante.eventiAnimazione = new[] { Conta(() => rotazione++) };

        Pendolo oscillante = new GameObject("Pendolo").AddComponent<Pendolo>();
        oscillante.angolo = 30;
        oscillante.velocita = 0.25f;
        oscillante.curva = AnimationCurve.Linear(0, 0, 1, 1);
        oscillante.pausaTraAnimazioni = 1;
        EventoAnimazione passaggio = Conta(() => pendolo++);
        // The pendulum's event fires only while progress is between 0.2 and 0.3, and the test
        // expects it once in the whole run.
        passaggio.percentualeMin = 0.2f;
        passaggio.percentualeMax = 0.3f;
        oscillante.eventiAnimazione = new[] { passaggio };

        Engine.Step(0.25f);
        Assert.Equal(9f, rotante.transform.eulerAngles.x, 0.01f);
        Assert.Equal(7.5f, oscillante.transform.localEulerAngles.x, 0.1f);
        Assert.Equal(0, rotazione);

        oscillante.PlayOneShot();
        Engine.Step(0.25f);
        Assert.Equal(27f, rotante.transform.eulerAngles.x, 0.01f);
        Assert.Equal((1, 1), (rotazione, pendolo));

        Engine.Step(0.25f);
        Engine.Step(0.25f);
        // After the full run the rotation's progress reads exactly 1, and its event has fired
        // twice.
        Assert.Equal(1f, rotante.percentualeProgresso);
        Assert.Equal((2, 1), (rotazione, pendolo));
    }

    [Fact]
    public void ASquashPlayedOnceStopsAtTheEndOfItsCurve()
    {
        SquashStretch squash = new GameObject("Squash").AddComponent<SquashStretch>();
        squash.stretch = 0.5f;
        squash.modificatore = 1;
        squash.asse = Asse.y;
        squash.curva = AnimationCurve.Linear(0, 0, 1, 1);
        // An empty event array: this test checks only where the squash stops.
        squash.eventiAnimazione = new EventoAnimazione[0];
        Engine.Step();

        squash.PlayOneShot();
        Engine.Run(1.5f);
        Assert.False(squash.isPlaying);
        // Stopped at the curve's end the squash keeps its full stretch, 1 + 0.5 = 1.5.
        Assert.Equal(1.5f, squash.transform.localScale.y, 0.01f);
    }
}
