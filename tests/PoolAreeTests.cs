/*
 * Drives PoolSystem through its whole cycle: it fills itself on its first frames and fires its
 * init callback once, hands pieces out active and placed, takes one back for reuse, grows on
 * request and switches everything off. RandomizerNonRipete is then checked for full coverage and
 * no consecutive repeats, and Box for bounds given in either order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>
/// A pool of three coins filling itself from Start, the no-repeat randomizer, and an area box.
/// </summary>
public class PoolAreeTests : EngineTest
{
    [Fact]
    public void APoolHandsOutPlacesTakesBackReusesAndResetsItsPieces()
    {
        var moneta = new GameObject("Moneta");
        moneta.SetActive(false);
        var pool = new GameObject("PoolMonete").AddComponent<PoolSystem>();
        pool.prefab = moneta;
        pool.container = pool.transform;
        pool.numeroOggetti = 3;
        pool.canExpand = true;
        pool.callbackInizializzazione = new UnityEvent();
        int pronti = 0;
        pool.callbackInizializzazione.AddListener(() => pronti++);
        // Half a second of frames lets the pool fill; the callback must have fired exactly once.
        Engine.Run(0.5f);

        Assert.Equal(1, pronti);
        Assert.Equal(3, pool.PrendiNumeroMassimoOggetti());
        Assert.All(pool.ArrayPool, pezzo => Assert.False(pezzo.activeSelf));
        Assert.Equal(0, pool.attiviInGioco);

        GameObject primo = pool.Istanzia(new Vector3(1, 2, 0));
        GameObject secondo = pool.Genera();
        Assert.True(primo.activeSelf);
        Assert.NotSame(primo, secondo);
        Assert.Equal(new Vector3(1, 2, 0), primo.transform.position);
        Assert.Equal(2, pool.attiviInGioco);
        Assert.Contains(primo.transform, pool.Posizioni);

        pool.SpegneUnaParticella(primo);
        // The piece just switched off is the next one Istanzia hands out, moved to the new
        // position.
        Assert.Same(primo, pool.Istanzia(new Vector3(0, -1, 0)));
        Assert.Equal(new Vector3(0, -1, 0), primo.transform.position);

        pool.CreaOggetto();
        GameObject quarto = pool.Genera();
        Assert.Equal(4, pool.ArrayPool.Length);
        // CreaOggetto adds the container's fourth child, and the next Genera hands out that very
        // piece.
        Assert.Same(pool.transform.GetChild(3).gameObject, quarto);
        Assert.True(quarto.activeSelf);

        pool.DisattivaTutto();
        Assert.Equal(0, pool.attiviInGioco);
        Assert.Equal(4, pool.PrendiParticelle().Count);
    }

    [Fact]
    public void TheRandomizerGivesEveryValueOnceBeforeAnyRepeat()
    {
        var interi = new RandomizerNonRipete(5);
        // The first five draws over 0 to 4 are a permutation of them.
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Enumerable.Range(0, 5).Select(_ => interi.NuovoValore()).OrderBy(v => v));
        int ultimo = interi.GetUltimoNumeroEstratto();
        for (int i = 0; i < 20; i++)
        {
            int valore = interi.RandomizeIntero();
            // RandomizeIntero never gives the same value twice in a row over these 20 draws.
            Assert.NotEqual(ultimo, valore);
            ultimo = valore;
        }

        Transform[] posti = Enumerable.Range(0, 4).Select(i => new GameObject("Posto" + i).transform).ToArray();
        var trasformi = new RandomizerNonRipete(posti);
        Assert.Equal(posti.ToHashSet(), Enumerable.Range(0, 4).Select(_ => trasformi.Prossimo()).ToHashSet());
    }

    [Fact]
    public void ABoxTellsInsideFromOutsideClampsIntoItAndDrawsPointsWithinIt()
    {
        var box = new GameObject("Area").AddComponent<Box>();
        box.tipoBox = Box.TipoBox.Coordinate;
        box.xMinima = 2;
        // The x bounds are given swapped, yet Aggiorna still yields a width of 4 and a height of
        // 2.
        box.xMassima = -2;
        box.yMinima = -1;
        box.yMassima = 1;
        box.Aggiorna();
        Assert.Equal(new Vector3(4, 2, 0), box.GetDimensioni());

        Assert.True(box.IsPositionInside(new Vector3(1.5f, -0.5f, 0)));
        Assert.False(box.IsPositionInside(new Vector3(2.5f, 0, 0)));
        // The point (3, -5) is clamped to the nearest corner, (2, -1).
        Assert.Equal(new Vector3(2, -1, 0), box.VerificaDentroArea(new Vector3(3, -5, 0)));
        Assert.False(box.supera(1f, 0.9f, 25));
        // With the same third argument 25, the value 1.1 passes the limit 1 and 0.9 does not.
        Assert.True(box.supera(1f, 1.1f, 25));
        for (int i = 0; i < 20; i++)
        {
            Assert.True(box.IsPositionInside(box.Random()));
        }

        var vertici = new GameObject("Vertici").AddComponent<Box>();
        vertici.tipoBox = Box.TipoBox.Vertici;
        vertici.verticeAngoloUno = new Vector3(1, 3, 0);
        vertici.verticeAngoloDue = new Vector3(-1, -3, 0);
        vertici.Aggiorna();
        Assert.True(vertici.IsPositionInside(new Vector3(0.5f, -2, 0)));
        vertici.verticeAngoloUno = new Vector3(1, -3, 0);
        vertici.verticeAngoloDue = new Vector3(-1, 3, 0);
        // The corners are changed without calling Aggiorna, yet GetDimensioni already reflects
        // them and the point stays inside.
        Assert.Equal(new Vector3(2, 6, 0), vertici.GetDimensioni());
        Assert.True(vertici.IsPositionInside(new Vector3(0.5f, -2, 0)));
    }
}
