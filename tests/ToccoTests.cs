/*
 * Drives the boot scene's touch manager with simulated fingers over small collider-backed objects
 * and checks the messages, touches and gestures they produce. Ascoltatore records every touch
 * message a piece gets, and ToccoTests builds a fresh manager and main camera for each test. The
 * helpers Pezzo, Dito and Alza place pieces and move fingers one frame at a time. Beyond plain
 * touches, the tests cover virtual touches, both joysticks, dragged bodies and two-finger
 * gestures.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>What a piece heard from its touches: each message with the touch as it was then.</summary>
public class Ascoltatore : MonoBehaviour
{
    /// <summary>
    /// Position, world point and player are copied at each message, because every message of one
    /// finger carries the same Tocco object, whose fields keep changing.
    /// </summary>
    public readonly List<(string fase, Tocco tocco, Vector2 posizione, Vector3 inWorld, Giocatore giocatore)> sentiti = new List<(string, Tocco, Vector2, Vector3, Giocatore)>();
    public readonly List<string> gesti = new List<string>();

    void Senti(string fase, Tocco tocco) => sentiti.Add((fase, tocco, tocco.posizione, tocco.posizioneInWorld, tocco.giocatore));
    void OnPress(Tocco tocco) => Senti("OnPress", tocco);
    void OnKeep(Tocco tocco) => Senti("OnKeep", tocco);
    void OnDrag(Tocco tocco) => Senti("OnDrag", tocco);
    void OnRelease(Tocco tocco) => Senti("OnRelease", tocco);
    void OnTap(Tocco tocco) => Senti("OnTap", tocco);
    void OnSwipe(Tocco tocco) => Senti("OnSwipe", tocco);
    void OnPinchBegin(Gesture gesture) => gesti.Add("pinch");
    void OnRotateBegin(Gesture gesture) => gesti.Add("rotate");
    void OnPanBegin(Gesture gesture) => gesti.Add("pan");

    /// <summary>
    /// The message names, in the order they came.
    /// </summary>
    public IEnumerable<string> Fasi => sentiti.Select(s => s.fase);
}

/// <summary>
/// The boot scene's touch manager and camera (an orthographic one, 10 units high on a 1080x1920
/// screen), with fingers put on the screen through the stand-in's input.
/// </summary>
public class ToccoTests : EngineTest
{
    readonly Camera telecamera;

    /// <summary>
    /// xUnit builds the class anew for each test, so each test gets its own manager and camera.
    /// </summary>
    public ToccoTests()
    {
        BootScene.Figlio<GestoreTocchi>(new GameObject("Radice"), "GestoreTocchi");
        // Tagged MainCamera, the tag Camera.main looks for; at z -10 it faces the z 0 plane where
        // the pieces sit.
        telecamera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
        telecamera.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// Turns a world point on z 0 into screen pixels, so fingers can be put on pieces by their
    /// world position.
    /// </summary>
    Vector2 Schermo(float x, float y) => telecamera.WorldToScreenPoint(new Vector3(x, y, 0));

    static T Pezzo<T>(string nome, Vector3 posizione, Vector2 dimensione) where T : Component
    {
        var pezzo = new GameObject(nome);
        pezzo.transform.position = posizione;
        pezzo.AddComponent<BoxCollider2D>().size = dimensione;
        pezzo.AddComponent<Touchable>();
        return pezzo.AddComponent<T>();
    }

    /// <summary>
    /// Each finger change is followed by exactly one frame, so each call yields one frame of
    /// messages.
    /// </summary>
    static void Dito(int id, Vector2 posizione)
    {
        Input.SetFinger(id, posizione);
        Engine.Step();
    }

    static void Alza(params int[] id)
    {
        // All listed fingers lift in the same frame, which the two-finger gestures need.
        foreach (int dito in id) Input.LiftFinger(dito);
        Engine.Step();
    }

    [Fact]
    public void AFingerPressesKeepsAndReleasesThePieceUnderItAndAQuickOneTaps()
    {
        Ascoltatore pezzo = Pezzo<Ascoltatore>("Pezzo", new Vector3(0, -2, 0), Vector2.one);
        Dito(0, Schermo(0, -2));
        Dito(0, Schermo(0.2f, -2));
        Alza(0);

        // Three frames: the press gives OnPress and OnKeep, the move gives OnKeep and OnDrag, and
        // the lift gives OnKeep and OnRelease; having moved 0.2 units, the finger raises no OnTap.
        Assert.Equal(new[] { "OnPress", "OnKeep", "OnKeep", "OnDrag", "OnKeep", "OnRelease" }, pezzo.Fasi);
        var premuto = pezzo.sentiti[0];
        Assert.Equal(Schermo(0, -2), premuto.posizione);
        Assert.Equal(0, premuto.inWorld.x, 3);
        Assert.Equal(-2, premuto.inWorld.y, 3);
        Assert.Equal(Giocatore.ROSSO, premuto.giocatore);
        Assert.Equal(0.2f, pezzo.sentiti[3].inWorld.x, 3);
        // Every message of the finger carried one and the same Tocco.
        Assert.True(pezzo.sentiti.All(s => s.tocco == premuto.tocco));

        pezzo.sentiti.Clear();
        Dito(1, Schermo(0, -2));
        Alza(1);
        // Pressed and lifted in place, the touch ends with OnTap after OnRelease.
        Assert.Equal(new[] { "OnPress", "OnKeep", "OnKeep", "OnRelease", "OnTap" }, pezzo.Fasi);

        pezzo.sentiti.Clear();
        Dito(2, Schermo(3, 3));
        Alza(2);
        // A finger at (3, 3) hits no collider, so the piece hears nothing.
        Assert.Empty(pezzo.sentiti);
    }

    [Fact]
    public void TwoFingersOnTheTwoHalvesAreTwoTouchesOfTheirOwnPlayers()
    {
        Ascoltatore rosso = Pezzo<Ascoltatore>("Rosso", new Vector3(0, -3, 0), Vector2.one);
        Ascoltatore blu = Pezzo<Ascoltatore>("Blu", new Vector3(0, 3, 0), Vector2.one);
        // Set without a frame, so both fingers land in the same frame.
        Input.SetFinger(0, Schermo(0, -3));
        Dito(1, Schermo(0, 3));

        // The finger below the middle belongs to red, the one above to blue.
        Assert.Equal(Giocatore.ROSSO, rosso.sentiti.Single(s => s.fase == "OnPress").giocatore);
        Assert.Equal(Giocatore.BLU, blu.sentiti.Single(s => s.fase == "OnPress").giocatore);
        Assert.NotSame(rosso.sentiti[0].tocco, blu.sentiti[0].tocco);
        Assert.Equal(new[] { 0, 1 }, rosso.sentiti[0].tocco.gestoreTocchi.fingers.Select(f => f.fingerId));
    }

    [Fact]
    public void ASwipeGivesItsDirectionAndLength()
    {
        Ascoltatore pezzo = Pezzo<Ascoltatore>("Pezzo", new Vector3(0, -2, 0), new Vector2(4, 4));
        Vector2 inizio = Schermo(0, -3);
        Dito(0, inizio);
        Dito(0, inizio + new Vector2(0, 300));
        Alza(0);

        Swipe swipe = pezzo.sentiti.Single(s => s.fase == "OnSwipe").tocco.swipe;
        Assert.Equal(0, swipe.direzione.x, 3);
        Assert.Equal(1, swipe.direzione.y, 3);
        // A move of 300 pixels straight up gives direction (0, 1) and length 300, measured in
        // screen pixels from the start point.
        Assert.Equal(300, swipe.lunghezza, 3);
        Assert.Equal(inizio, swipe.posizioneA);
        // A swipe is not also a tap.
        Assert.DoesNotContain("OnTap", pezzo.Fasi);
    }

    [Fact]
    public void AVirtualTouchPressesTapsAndReleasesThePieceUnderIt()
    {
        Ascoltatore primo = Pezzo<Ascoltatore>("Primo", new Vector3(0, 3, 0), Vector2.one);
        Ascoltatore secondo = Pezzo<Ascoltatore>("Secondo", new Vector3(2, 3, 0), Vector2.one);
        var cpu = new GameObject("CPU");
        cpu.transform.position = new Vector3(0, 3, 0);
        ToccoVirtuale tocco = cpu.AddComponent<ToccoVirtuale>();
        tocco.giocatore = Giocatore.BLU;
        tocco.cercaTouchablesAdOgniTocco = true;
        Engine.Step();

        // Tap presses at once and releases on the next frame, which adds OnRelease and OnTap.
        tocco.Tap();
        Assert.Equal(new[] { "OnPress" }, primo.Fasi);
        Engine.Step();
        Assert.Equal(new[] { "OnPress", "OnRelease", "OnTap" }, primo.Fasi);
        Assert.True(primo.sentiti.All(s => s.tocco is ToccoVirtuale && s.giocatore == Giocatore.BLU));

        // After SetPosizione to (2, 3) the press reaches the second piece, and the first one hears
        // nothing more.
        tocco.SetPosizione(new Vector3(2, 3, 0));
        tocco.Press();
        Engine.Step();
        tocco.Release();
        // Press, one frame held, then Release without a frame: OnPress, OnKeep, OnRelease, and no
        // tap.
        Assert.Equal(new[] { "OnPress", "OnKeep", "OnRelease" }, secondo.Fasi);
        Assert.Equal(2, secondo.sentiti[0].inWorld.x, 3);
        Assert.Equal(3, primo.sentiti.Count);
    }

    [Fact]
    public void AJoystickPointsFromItsCentreToTheFingerClampedAndTheKeysMoveIt()
    {
        Joystick joystick = Pezzo<Joystick>("Joystick", new Vector3(0, -3, 0), new Vector2(6, 6));
        joystick.manopola = BootScene.Figlio(joystick.gameObject, "Manopola").transform;
        joystick.distanzaMassima = BootScene.Figlio(joystick.gameObject, "DistanzaMassima").transform;
        // The child one unit right of the centre sets the reach, so directions and knob offsets
        // are capped at 1.
        joystick.distanzaMassima.localPosition = new Vector3(1, 0, 0);
        joystick.modificatoreManopola = 1;
        int premuto = 0, tenuto = 0, rilasciato = 0;
        joystick.eventoOnPress.AddListener(() => premuto++);
        joystick.eventoOnKeep.AddListener(() => tenuto++);
        joystick.eventoOnRelease.AddListener(() => rilasciato++);
        joystick.WASD = true;
        Engine.Step();

        Dito(0, Schermo(0.5f, -3));
        // Half a unit right of the centre gives a direction of 0.5 and puts the knob at 0.5.
        Assert.Equal(0.5f, joystick.direzione.x, 3);
        Assert.Equal(0.5f, joystick.manopola.position.x, 3);
        Dito(0, Schermo(-3, -3));
        // A finger three units left is clamped to the reach of 1.
        Assert.Equal(-1, joystick.direzione.x, 3);
        Assert.Equal(-1, joystick.manopola.position.x, 3);
        Alza(0);
        Assert.Equal(Vector2.zero, joystick.direzione);
        Assert.Equal((1, 1), (premuto, rilasciato));
        // One press and one release, with OnKeep on at least two frames.
        Assert.True(tenuto >= 2);

        Input.SetKey(KeyCode.W, true);
        Engine.Step();
        // With WASD on, W alone points straight up.
        Assert.Equal(Vector2.up, joystick.direzione);
    }

    [Fact]
    public void AMobileJoystickFollowsTheDragWithinItsReachAndDeadZoneAndTheArrows()
    {
        var radice = new GameObject("Canvas", typeof(RectTransform));
        // The canvas is inactive while the joystick is wired up, so every field is set before it
        // is enabled.
        radice.SetActive(false);
        Canvas canvas = radice.AddComponent<Canvas>();
        radice.AddComponent<EventSystem>();
        GameObject oggetto = BootScene.Figlio(radice, "Joystick");
        oggetto.transform.position = new Vector3(200, 200, 0);
        ((RectTransform)oggetto.transform).sizeDelta = new Vector2(254, 254);
        JoystickMobile joystick = oggetto.AddComponent<JoystickMobile>();
        joystick.canvas = canvas;
        joystick.triggerJoystick = BootScene.Figlio(oggetto, "Trigger");
        joystick.graficaJoystick = BootScene.Figlio(oggetto, "Grafica");
        joystick.limitatoreDistanzaMassima = (RectTransform)BootScene.Figlio(oggetto, "Limitatore").transform;
        joystick.manopola = (RectTransform)BootScene.Figlio(oggetto, "Manopola").transform;
        joystick.distanzaMassima = 100;
        joystick.deadzone = 0.1f;
        // A flat curve at 1 leaves the distance unscaled.
        joystick.curvaSensibilita = new AnimationCurve(new Keyframe(0, 1), new Keyframe(10, 1));
        var direzioni = new List<Vector2>();
        joystick.eventoOnKeep.AddListener(direzioni.Add);
        radice.SetActive(true);
        Engine.Step();

        Dito(0, new Vector2(240, 200));
        Assert.True(joystick.isPremuto);
        Dito(0, new Vector2(260, 200));
        // From the centre at x 200, a finger at 260 is 60 pixels out of a reach of 100: direction
        // 0.6, knob at 60.
        Assert.Equal(0.6f, joystick.direzione.x, 3);
        Assert.Equal(60, joystick.manopola.anchoredPosition.x, 3);
        Dito(0, new Vector2(200, 500));
        // A finger 300 pixels up is clamped to the reach: direction 1, knob at 100.
        Assert.Equal(1, joystick.direzione.y, 3);
        Assert.Equal(100, joystick.manopola.anchoredPosition.y, 3);
        Dito(0, new Vector2(205, 200));
        Assert.Equal(Vector2.zero, joystick.direzione);
        // A finger 5 pixels out is 0.05 of the reach, under the deadzone of 0.1, so the direction
        // is zero.
        Assert.True(joystick.isInDeadzone);
        // eventoOnKeep fired twice over the four frames the finger was down.
        Assert.Equal(2, direzioni.Count);
        Alza(0);
        Assert.False(joystick.isPremuto);
        Assert.Equal(Vector2.zero, joystick.manopola.anchoredPosition);

        joystick.muoviDaTastiera = true;
        // With keyboard movement on and the curve flattened at 0.5, the right arrow gives a
        // direction of 0.5; the test waits two frames before checking.
        joystick.curvaSensibilita = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(10, 0.5f));
        Input.SetKey(KeyCode.RightArrow, true);
        Engine.Step();
        Engine.Step();
        Assert.True(joystick.isPremuto);
        Assert.Equal(0.5f, direzioni.Last().x, 3);
        Input.SetKey(KeyCode.RightArrow, false);
        Engine.Step();
        Assert.False(joystick.isPremuto);

        int eventi = direzioni.Count;
        joystick.DisattivaInterazione();
        Engine.Step();
        Engine.Step();
        // After DisattivaInterazione, two more frames raise no further events.
        Assert.Equal(eventi, direzioni.Count);
    }

    [Fact]
    public void AHeldBodyFollowsTheFingerAndIsLetGoOnRelease()
    {
        Draggable draggable = Pezzo<Draggable>("Cassa", new Vector3(0, -2, 0), Vector2.one);
        Rigidbody2D corpo = draggable.gameObject.AddComponent<Rigidbody2D>();
        Engine.Step();

        Dito(0, Schermo(0, -2));
        // While held, the body has no gravity.
        Assert.Equal(0, corpo.gravityScale);
        Dito(0, Schermo(1, -1));
        Engine.Run(0.1f);
        Assert.Equal(1, corpo.position.x, 2);
        Assert.Equal(-1, corpo.position.y, 2);
        Alza(0);
        // Once let go, gravity returns to 1 and no constraint is left.
        Assert.Equal(1, corpo.gravityScale);
        Assert.Empty(draggable.listaVincoli);

        var sfondo = Pezzo<DragRigidbody>("Sfondo", Vector3.zero, new Vector2(20, 20));
        // The background covers a 20-unit square as a trigger on all layers; the ball it picks up
        // is a separate body carrying OggettoTenibile.
        sfondo.layerMask = -1;
        sfondo.GetComponent<BoxCollider2D>().isTrigger = true;
        sfondo.distanzaRaggio = 0.2f;
        var palla = new GameObject("Palla");
        palla.transform.position = new Vector3(2, 2, 0);
        palla.AddComponent<CircleCollider2D>();
        palla.AddComponent<OggettoTenibile>();
        Rigidbody2D corpoPalla = palla.AddComponent<Rigidbody2D>();
        corpoPalla.gravityScale = 0;
        Engine.Step();

        Dito(1, Schermo(2, 2));
        Dito(1, Schermo(3, 1));
        Engine.Run(0.1f);
        // The ball follows the finger from (2, 2) to (3, 1) within 0.1 seconds.
        Assert.Equal(3, corpoPalla.position.x, 2);
        Assert.Equal(1, corpoPalla.position.y, 2);
        Alza(1);
        // After release the background holds nothing.
        Assert.Equal(0, sfondo.numeroOggettiPresi);
    }

    [Fact]
    public void TwoFingersApartPinchTurningRotatesAndTogetherPan()
    {
        Ascoltatore pezzo = Pezzo<Ascoltatore>("Mappa", Vector3.zero, new Vector2(8, 8));

        // Both fingers go down in one frame, move together in the next, then lift together.
        string Gesto(Vector2 a, Vector2 b, Vector2 a2, Vector2 b2)
        {
            pezzo.gesti.Clear();
            Input.SetFinger(0, a);
            Dito(1, b);
            Input.SetFinger(0, a2);
            Dito(1, b2);
            Alza(0, 1);
            return string.Join(",", pezzo.gesti);
        }

        // Along one line, 100 pixels apart and then 200: only the distance changes.
        Assert.Equal("pinch", Gesto(new Vector2(450, 960), new Vector2(550, 960), new Vector2(400, 960), new Vector2(600, 960)));
        // Still 200 pixels apart around the same midpoint, turned from horizontal to vertical:
        // only the angle changes.
        Assert.Equal("rotate", Gesto(new Vector2(400, 960), new Vector2(600, 960), new Vector2(500, 860), new Vector2(500, 1060)));
        // Both fingers move up by 100: distance and angle stay the same and only the midpoint
        // moves.
        Assert.Equal("pan", Gesto(new Vector2(400, 960), new Vector2(600, 960), new Vector2(400, 1060), new Vector2(600, 1060)));
    }
}
