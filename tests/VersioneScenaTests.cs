/*
 * Checks version ordering and an asynchronous scene load driven by a coroutine on a throwaway
 * MonoBehaviour. Versions are built with stringaVersione fixed, so only the three numbers decide
 * comparisons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VersioneScenaTests : EngineTest
{
    static Versione V(int major, int minor, int hotfix) => new Versione { majorVersion = major, minorVersion = minor, hotfixVersion = hotfix, stringaVersione = "v" };

    [Fact]
    public void VersionsCompareByMajorThenMinorThenHotfix()
    {
        Assert.True(V(2, 0, 0) > V(1, 9, 9));
        // Minor 2 must rank below minor 10, so parts compare as numbers, not as text.
        Assert.True(V(1, 2, 0) < V(1, 10, 0));
        Assert.True(V(1, 2, 3) < V(1, 2, 4));
        Assert.True(V(1, 2, 3) == V(1, 2, 3));
        Assert.True(V(1, 2, 3) >= V(1, 2, 3) && V(1, 2, 3) <= V(1, 2, 3));
        Assert.False(V(1, 2, 3).Equals(null));
    }

    [Fact]
    public void ASceneLoadsAsynchronouslyReportingItsProgressAndItsEnd()
    {
        var corridore = new GameObject("Corridore").AddComponent<MonoBehaviour>();
        var caricatore = new CaricatoreSceneAsync();
        var progressi = new List<float>();
        bool caricata = false;
        corridore.StartCoroutine(caricatore.CoroutineCaricaScenaAsync("Livello", true, false, () => caricata = true, progressi.Add));

        Engine.Run(0.1f);

        Assert.True(caricata && caricatore.ScenaCaricata);
        // The test expects progress reported at these steps, from 0 through thirds to 1, compared
        // within a small tolerance.
        Assert.Equal(new[] { 0f, 0f, 1 / 3f, 2 / 3f, 1f, 1f }, progressi.ToArray(), new Vicino());
        Assert.Equal("Livello", SceneManager.GetActiveScene().name);
        // The runner must be destroyed by the end of the load, which Unity's overloaded == reports
        // as null.
        Assert.True(corridore == null);
    }

    class Vicino : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Mathf.Abs(a - b) < 1e-4f;
        /// <summary>
        /// A constant hash puts every value in one bucket, so Equals with its tolerance always
        /// decides matches.
        /// </summary>
        public int GetHashCode(float f) => 0;
    }
}
