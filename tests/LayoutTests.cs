/*
 * Checks the helpers that fit scene objects to the screen by launching a small scene twice, at
 * 1080x1920 and at 1920x1080, and reading back the scales and positions the helpers produce. It
 * also checks that the drawing camera renders into its own texture and reports the share of each
 * colour. Adatta resets the engine before each launch, so the two results are independent. Dispose
 * puts the screen back to portrait afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The helpers that fit a scene to the screen, on a portrait and a landscape phone, and the camera
/// that draws the painting game's canvas into a texture.
/// </summary>
public class LayoutTests : EngineTest
{
    public override void Dispose()
    {
        // Adatta changes the static screen size, so restoring 1080x1920 here keeps it from
        // carrying over into other tests.
        Screen.width = 1080;
        Screen.height = 1920;
        base.Dispose();
    }

    /// <summary>One launch on a screen of the size given, an orthographic camera 2 units high.</summary>
    static (Vector3 scala, Vector3 genitore, float ancora, float scalaAncora, List<Transform> posizionati) Adatta(int larghezza, int altezza)
    {
        // Resetting first keeps objects from the previous launch out of this one.
        Engine.Reset();
        Screen.width = larghezza;
        Screen.height = altezza;
        Camera telecamera = new GameObject("Main Camera").AddComponent<Camera>();
        // Size 1 makes the view 2 units high and 2 × aspect wide, for example 2 × 0.5625 = 1.125
        // units on the portrait screen.
        telecamera.orthographicSize = 1;

        AspectRatioScala sfondo = new GameObject("Sfondo").AddComponent<AspectRatioScala>();
        (sfondo.attivo, sfondo.rapportoQuadrato, sfondo.telecamera) = (true, true, telecamera);

        var genitore = new GameObject("Quadrato");
        AspectRatioFitter3D fitter = BootScene.Figlio(genitore, "Sprite").AddComponent<AspectRatioFitter3D>();
        fitter.quadratoDaTenereNellaVista = fitter.gameObject.AddComponent<SpriteRenderer>();
        fitter.telecamera = telecamera;

        AncoraAiBordi ancora = new GameObject("Palma").AddComponent<AncoraAiBordi>();
        (ancora.telecamera, ancora.right, ancora.onUpdate) = (telecamera, true, true);
        var posizionati = new List<Transform>();
        ancora.callbackPosizionato = new UnityEventTransform();
        // Every transform the anchor reports as placed is collected, so the test can check that
        // the anchor comes first and then its child.
        ancora.callbackPosizionato.AddListener(posizionati.Add);
        BootScene.Figlio(ancora.gameObject, "Foglia");
        ScalaInBaseAdAltezza scala = ancora.gameObject.AddComponent<ScalaInBaseAdAltezza>();
        scala.asse = Asse.X;
        // The list starts empty, so the interval asserted later is one the component adds itself.
        scala.intervalli = new List<ScalaInBaseAdAltezza.IntervalloScala>();
        Engine.Step();

        return (sfondo.transform.localScale, genitore.transform.localScale, ancora.transform.position.x, ancora.transform.localScale.x, posizionati);
    }

    [Fact]
    public void TheLayoutHelpersPlaceAndScaleTheirObjectsForTheScreen()
    {
        var verticale = Adatta(1080, 1920);
        var orizzontale = Adatta(1920, 1080);

        // The background's x scale is expected to be 5 divided by the aspect: 5 / 0.5625 ≈ 8.889
        // in portrait and 5 / 1.778 ≈ 2.813 in landscape.
        Assert.Equal(5 / 0.5625f, verticale.scala.x, 3);
        Assert.Equal(5 / (16f / 9), orizzontale.scala.x, 3);
        Assert.Equal(5, orizzontale.scala.y, 3);

        // 2 × 0.3 × tan 30° ≈ 0.3464, the height seen through a 60° vertical field at distance
        // 0.3. Depth is that height times the aspect.
        float altezzaVista = 0.3f * Mathf.Tan(30 * Mathf.Deg2Rad) * 2;
        Assert.Equal(altezzaVista, verticale.genitore.y, 4);
        Assert.Equal(altezzaVista * 0.5625f, verticale.genitore.z, 4);
        Assert.Equal(altezzaVista * 16 / 9, orizzontale.genitore.z, 4);

        // The right-edge anchor sits at half the view's width, which equals the aspect here:
        // 0.5625 in portrait and about 1.778 in landscape.
        Assert.Equal(0.5625f, verticale.ancora, 3);
        Assert.Equal(16f / 9, orizzontale.ancora, 3);
        Assert.Equal(new[] { "Palma", "Foglia" }, verticale.posizionati.Select(t => t.name));

        // The interval added at start runs from x 0 at scale 1 to x 2 at scale 2.
        Assert.Equal(1 + 0.5625f / 2, verticale.scalaAncora, 3);
        Assert.Equal(1 + 16f / 9 / 2, orizzontale.scalaAncora, 3);
    }

    [Fact]
    public void TheDrawingCameraReportsTheShareOfEachPlayersColour()
    {
        Camera telecamera = new GameObject("Telecamera Pittura").AddComponent<Camera>();
        CameraDrawTexture tela = new GameObject("Tela").AddComponent<CameraDrawTexture>();
        tela.telecameraCheDisegna = telecamera;
        tela.materialeSuCuiDisegnare = new Material();
        (tela.onStart, tela.width, tela.height) = (true, 50, 50);
        Engine.Step();
        Assert.Same(tela.renderTextureCamera, telecamera.targetTexture);

        // What the camera drew: the 30 columns on the left red, the 20 on the right blue.
        var disegno = new Texture2D(50, 50);
        // Pixel i is in column i % 50, so columns 0–29 are red and 30–49 blue: 1500 of 2500
        // pixels, which is 60%.
        disegno.SetPixels(Enumerable.Range(0, 2500).Select(i => i % 50 < 30 ? Color.red : Color.blue).ToArray());
        Graphics.Blit(disegno, telecamera.targetTexture);
        Engine.Step();

        Assert.Equal(60, tela.PercentualeColore(Color.red), 3);
        Assert.Equal(40, tela.PercentualeColore(Color.blue), 3);
        Color[] pixels = tela.texture.GetPixels();
        // The read-back texture holds only 100 pixels, 60 of them red, which keeps the same 60%
        // share at a smaller size.
        Assert.Equal((100, 60), (pixels.Length, pixels.Count(c => c == Color.red)));
    }
}
