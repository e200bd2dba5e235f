/*
 * Checks the two singleton base classes. Singleton registers its component when Awake runs and
 * exposes it through four accessors. SingletonIstanziabile builds its own object the first time it
 * is asked for.
 */
using UnityEngine;
using Xunit;

public class SingletonTests : EngineTest
{
    class Unico : Singleton<Unico> { }

    class Istanziabile : SingletonIstanziabile<Istanziabile> { }

    [Fact]
    public void AwakeRegistersTheInstanceUnderAllItsNames()
    {
        // Before any component exists IsCreato is false. AddComponent runs Awake at once, so right
        // after it all four accessors return that component.
        Assert.False(Unico.IsCreato);
        var unico = new GameObject("unico").AddComponent<Unico>();

        Assert.True(Unico.IsCreato);
        Assert.Same(unico, Unico.Instance);
        Assert.Same(unico, Unico.instance);
        Assert.Same(unico, Unico.Istanza);
        Assert.Same(unico, Unico.istanza);
    }

    [Fact]
    public void InstantiableSingletonCreatesItsObjectOnceWhenAskedFor()
    {
        // Reading Istanza alone creates the object. Instance then returns the same one, and
        // exactly one exists in the scene.
        Istanziabile creato = Istanziabile.Istanza;

        Assert.NotNull(creato);
        Assert.Same(creato, Istanziabile.Instance);
        Assert.Single(Object.FindObjectsOfType<Istanziabile>());
    }
}
