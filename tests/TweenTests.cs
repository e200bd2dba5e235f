/*
 * Drives the tween, curve, follower and graphic-element components through a simulated engine
 * clock and checks their state at fixed times. Each test builds bare GameObjects, starts or
 * configures the components, advances time with Engine.Run or Engine.Step, and then compares
 * transforms, renderer values and callback logs against values worked out by hand. Expected
 * mid-tween values come from the singleton's own smooth curve, so they follow whatever easing that
 * curve holds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TweenTests : EngineTest
{
    /// <summary>
    /// Evaluates the shared smooth curve at normalised time t. Mid-tween expectations are built
    /// from it, so a change to the curve's shape does not break these assertions.
    /// </summary>
    static float Liscia(float t) => LorrariaTween.Istanza.curvaAnimazioneSmooth.Evaluate(t);

    [Fact]
    public void EachTweenReachesItsEndAlongItsCurveAndCallsBackAtStartEachStepAndEnd()
    {
        var pezzo = new GameObject("Pezzo");
        SpriteRenderer sprite = pezzo.AddComponent<SpriteRenderer>();
        var ruota = new GameObject("Ruota");
        CanvasGroup gruppo = new GameObject("Menu").AddComponent<CanvasGroup>();
        AudioSource audio = new GameObject("Musica").AddComponent<AudioSource>();
        // All seven tweens last 1 second. After 0.25 seconds each one is expected to have
        // progressed by Liscia(0.25) between its start and end values.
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

        // The scale starts at 1 and ends at 2, which gives 1 + Liscia. The sprite goes from white
        // to red and the group and volume go from 1 to 0, so their tracked channels are expected
        // at 1 - Liscia.
        Engine.Run(0.25f);
        Assert.Equal(3 * Liscia(0.25f), pezzo.transform.position.x, 3);
        Assert.Equal(1 + Liscia(0.25f), pezzo.transform.localScale.y, 3);
        // The rotation is compared through an unclamped quaternion lerp at the same eased
        // progress. Comparing raw Euler values could differ by wrapping.
        Assert.Equal(Quaternion.LerpUnclamped(Quaternion.identity, Quaternion.Euler(0, 0, 90), Liscia(0.25f)).eulerAngles.z, ruota.transform.eulerAngles.z, 3);
        Assert.Equal(1 - Liscia(0.25f), sprite.color.g, 3);
        Assert.Equal(1 - Liscia(0.25f), gruppo.alpha, 3);
        Assert.Equal(1 - Liscia(0.25f), audio.volume, 3);
        // The step callback is expected exactly 15 times in the first quarter second. Its last
        // value is expected to be 10 scaled by the eased progress. The completion callback must
        // not have run yet.
        Assert.Equal(15, valori.Count);
        Assert.Equal(10 * Liscia(0.25f), valori[^1], 3);
        Assert.Equal(new[] { "avvio" }, eventi);

        // A further full second takes every tween past its end. The values are expected exactly at
        // their targets, and each finished tween is expected to be gone from listaTween.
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
        // Concatena makes the second move start only once the first has finished. The position is
        // therefore (1,0,0) at 0.5 seconds and (1,2,0) at 1 second, and nothing is still tweening
        // on pezzo by the end.
        Tween catena = LorrariaTween.Muovi(pezzo, new Vector3(1, 0, 0), 0.5f);
        catena.Concatena(LorrariaTween.Muovi(pezzo, new Vector3(1, 2, 0), 0.5f));
        var pulsante = new GameObject("Pulsante");
        // Punch is expected to peak at 1.5 (1 + 0.5) halfway through its 0.5 seconds and to settle
        // back at exactly one.
        LorrariaTween.Punch(pulsante, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
        var saltatore = new GameObject("Saltatore");
        // The jump is expected to pass (0,0.2,3) at 0.5 seconds and to be back at the origin by 1
        // second.
        LorrariaTween.Salta(saltatore, new Vector3(0, 0, 10), 0.5f);
        var pausato = new GameObject("Pausato");
        LorrariaTween.Scala(pausato, 3f, 1);
        var cancellato = new GameObject("Cancellato");
        bool cancellatoFinito = false;
        LorrariaTween.Scala(cancellato, 3f, 1).InvocaAlCompletamento(() => cancellatoFinito = true);
        bool chiamato = false;
        // The delayed call is made with no owner object. After 0.5 seconds it has not fired, and
        // by 1 second it has, since 0.75 seconds have passed.
        LorrariaTween.DelayedCall(null, () => chiamato = true, 0.75f);

        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 0, 0), pezzo.transform.position);
        Assert.Equal(1.5f, pulsante.transform.localScale.x, 3);
        Assert.Equal(new Vector3(0, 0.2f, 3), saltatore.transform.position);
        Assert.False(chiamato);
        // Pause and cancel act halfway through. The paused scale must hold still, and the
        // cancelled one must keep its value and never run its completion callback.
        LorrariaTween.Pausa(pausato);
        LorrariaTween.Cancella(cancellato);
        float scalaPausata = pausato.transform.localScale.x, scalaCancellata = cancellato.transform.localScale.x;

        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 2, 0), pezzo.transform.position);
        Assert.Equal(Vector3.one, pulsante.transform.localScale);
        Assert.Equal(Vector3.zero, saltatore.transform.position);
        Assert.Equal(scalaPausata, pausato.transform.localScale.x);
        Assert.True(chiamato);

        // The paused tween had 0.5 seconds left, so 0.6 seconds after resuming is enough for it to
        // reach exactly 3.
        LorrariaTween.Riprendi(pausato);
        Engine.Run(0.6f);
        Assert.Equal(3, pausato.transform.localScale.x);
        Assert.Equal(scalaCancellata, cancellato.transform.localScale.x);
        Assert.False(cancellatoFinito);
        Assert.False(LorrariaTween.IsTweening(pezzo));
    }

    /// <summary>
    /// Creates a GameObject placed at (x, y, 0) and returns its transform, for use as a curve
    /// control point or endpoint.
    /// </summary>
    static Transform Punto(float x, float y) => new GameObject("Punto") { transform = { position = new Vector3(x, y, 0) } }.transform;

    /// <summary>Presses a script's inspector button: calls the method its ButtonInspector names.</summary>
    static void PremiBottone(MonoBehaviour script)
    {
        // Looks only at non-public instance fields declared on the script's type, and at a
        // non-public instance method of that name. If no such method exists, GetMethod returns
        // null and the Invoke call throws. Every matching attribute invokes its method once.
        foreach (var campo in script.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            foreach (ButtonInspectorAttribute bottone in campo.GetCustomAttributes(typeof(ButtonInspectorAttribute), false))
                script.GetType().GetMethod(bottone.funzione, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(script, null);
    }

    [Fact]
    public void ABezierCurveIsDrawnIntoItsLineAndARopeWaves()
    {
        var curva = new GameObject("Curva");
        BezierRenderer bezier = curva.AddComponent<BezierRenderer>();
        bezier.lineRenderer = curva.AddComponent<LineRenderer>();
        bezier.onUpdate = true;
        bezier.risoluzioneLinea = 5;
        bezier.curva = new CurvaBezier { usaTransform = true };
        Transform fine = Punto(4, 0);
        // These are cubic Bezier control points. With 5 samples at t = 0, 0.25, 0.5, 0.75 and 1,
        // the midpoint is x = 0.375·4 + 0.125·4 = 2 and y = 0.375·3 + 0.375·3 = 2.25.
        bezier.curva.AssegnaTransform(Punto(0, 0), Punto(0, 3), Punto(4, 3), fine);
        Engine.Step();
        Assert.Equal(5, bezier.lineRenderer.positionCount);
        Assert.Equal(Vector3.zero, bezier.lineRenderer.GetPosition(0));
        Assert.Equal(new Vector3(2, 2.25f, 0), bezier.lineRenderer.GetPosition(2));
        // Because usaTransform and onUpdate are set, moving the end transform is expected to show
        // up in the last line point after the next step.
        fine.position = new Vector3(8, 0, 0);
        Engine.Step();
        Assert.Equal(new Vector3(8, 0, 0), bezier.lineRenderer.GetPosition(4));

        Corda corda = new GameObject("Corda").AddComponent<Corda>();
        corda.lineRenderer = corda.gameObject.AddComponent<LineRenderer>();
        corda.puntoIniziale = Punto(0, 0);
        corda.puntoFinale = Punto(10, 0);
        corda.direzioneCordaTransform = Punto(0, 0);
        // The amplitude curve is flat at 1, so the rope is checked with constant amplitude. It
        // expects ten points starting at (1,1,0), the same first point after a second press, and
        // alternating signs of y across points 1 to 4.
        corda.curvaAmpiezza = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.25f, 1), new Keyframe(0.5f, 1), new Keyframe(0.75f, 1), new Keyframe(1, 1));
        PremiBottone(corda);
        Assert.Equal(10, corda.lineRenderer.positionCount);
        Assert.True(Vector3.Distance(new Vector3(1, 1, 0), corda.lineRenderer.GetPosition(0)) < 0.001f);
        PremiBottone(corda);
        Assert.True(Vector3.Distance(new Vector3(1, 1, 0), corda.lineRenderer.GetPosition(0)) < 0.001f);
        for (int i = 1; i < 4; i++)
            Assert.True(corda.lineRenderer.GetPosition(i).y * corda.lineRenderer.GetPosition(i + 1).y < 0);
    }

    [Fact]
    public void CopiesAndLineShadowsFollowTheirTargetFrameByFrame()
    {
        var bersaglio = new GameObject("Bersaglio");
        LineRenderer linea = bersaglio.AddComponent<LineRenderer>();
        linea.widthMultiplier = 0.3f;
        CopiaAttributi copia = new GameObject("Copia").AddComponent<CopiaAttributi>();
        copia.target = bersaglio.transform;
        copia.posizione = true;
        copia.offsetPosizione = new Vector3(0, 1, 0);
        copia.lerpaScala = true;
        copia.velocitaLerpScala = 6;
        var ombra = new GameObject("Ombra");
        LineRenderer lineaOmbra = ombra.AddComponent<LineRenderer>();
        lineaOmbra.positionCount = 3;
        ombra.AddComponent<OmbraLineRenderer>().target = linea;
        ombra.GetComponent<OmbraLineRenderer>().offset = new Vector3(0.5f, -0.5f, 0);
        // An initial step runs before the target moves, so both followers have already run once
        // when the measured step happens.
        Engine.Step();

        bersaglio.transform.position = new Vector3(2, 3, 0);
        bersaglio.transform.localScale = new Vector3(2, 2, 2);
        Engine.Step();
        // The position is copied with the offset: (2,3,0) + (0,1,0) gives (2,4,0). A scale of 1.1
        // means one step moved a tenth of the way from 1 toward 2.
        Assert.Equal(new Vector3(2, 4, 0), copia.transform.position);
        Assert.Equal(1.1f, copia.transform.localScale.x, 3);
        // The shadow sits at the target position plus its offset: (2,3,0) + (0.5,-0.5,0) gives
        // (2.5,2.5,0). Its line points are expected at that position, and it takes the target's
        // width multiplier.
        Assert.Equal(new Vector3(2.5f, 2.5f, 0), ombra.transform.position);
        Assert.Equal(ombra.transform.position, lineaOmbra.GetPosition(0));
        Assert.Equal(ombra.transform.position, lineaOmbra.GetPosition(2));
        Assert.Equal(0.3f, lineaOmbra.widthMultiplier);
    }

    [Fact]
    public void AGraphicElementSetsColourAndAlphaAcrossItsParts()
    {
        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        sprite.materials = new[] { new Material() };
        MeshRenderer mesh = new GameObject("Mesh").AddComponent<MeshRenderer>();
        mesh.materials = new[] { new Material(), new Material() };
        var elementoSprite = new ElementoGrafico { gameObject = sprite.gameObject, componenti = new ElementoGrafico.Componenti() };
        var elementoMesh = new ElementoGrafico { gameObject = mesh.gameObject, componenti = new ElementoGrafico.Componenti() };
        // AggiornaComponenti is called before any colour is set, so the elements have gathered
        // their renderers first.
        elementoSprite.AggiornaComponenti();
        elementoMesh.AggiornaComponenti();

        elementoSprite.colore = Color.blue;
        elementoSprite.alfa = 0.5f;
        elementoMesh.SetColore(Color.green);
        Assert.Equal(1, elementoSprite.numeroMaterialiApplicati);
        // The colour and alpha set separately combine into one colour on the sprite's single
        // material. On the mesh, SetColore is expected to tint only the first of its two materials
        // and leave the second white, with alpha read as 1.
        Assert.Equal(new[] { new Color(0, 0, 1, 0.5f) }, elementoSprite.GetColori());
        Assert.Equal(new[] { Color.green, Color.white }, elementoMesh.GetColori());
        Assert.Equal(1, elementoMesh.GetAlpha());
    }
}
