/*
 * Plays the pizza game by dragging ingredients with fingers and ringing a pizza's bell. The tests
 * check orders, scoring and the CPU's pizza. Each test first waits tempoOrdinazione, then builds
 * pizzas from the order held in ingredientiMemory. CalcolaCorrettezza measures a pizza against
 * that order. Ringing the bell of the pizza that matches the order better scores for its side. The
 * controller's win counts follow each point.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PizzaTests : GiocoTest
{
    /// <summary>
    /// A finger takes that ingredient from its container, reaching it from the pizza's half (0.3
    /// from the middle line), and lets it go on the pizza, or at the point given.
    /// </summary>
    static void Porta(int dito, ControllerPizza pizza, IngredientePizza.TipoIngredientePizza tipo, Pizza destinazione, Vector2? arrivo = null)
    {
        // Only the container's x is used. The finger presses 0.3 from the middle line at that x
        // and then moves to 2.5 on the pizza's side before going to the drop point.
        Vector3 contenitore = pizza.TrovaPosizioneIngrediente(tipo).position;
        // The pizza's y sign picks the side: negative is red's half and positive is blue's.
        float lato = Mathf.Sign(destinazione.transform.position.y);
        // Without arrivo, the ingredient is let go right on the pizza's centre.
        Vector2 punto = arrivo ?? destinazione.transform.position;
        Dito(dito, contenitore.x, 0.3f * lato);
        Dito(dito, contenitore.x, 2.5f * lato);
        Dito(dito, punto.x, punto.y);
        Alza(dito);
    }

    static IngredientePizza.TipoIngredientePizza NonOrdinato(ControllerPizza pizza)
        => Enumerable.Range(0, (int)IngredientePizza.TipoIngredientePizza.Nessuno).Cast<IngredientePizza.TipoIngredientePizza>().First(tipo => !pizza.ingredientiMemory.Contains(tipo));

    [Fact]
    public void RedPutsTheOrderOnRedsPizzaAndRingsRedScoresAndWins()
    {
        ControllerPizza pizza = Gioca<ControllerPizza>();
        pizza.punteggioPerVincere = 1;
        Engine.Run(pizza.tempoOrdinazione);

        // A mistake first: an ingredient let go off the pizzas is thrown away.
        Porta(1, pizza, pizza.ingredientiMemory[0], pizza.pizzaRossa, new Vector2(3, -2));
        // The ingredient dropped at (3, -2) leaves every slot of red's pizza empty and no
        // touch-ingredient pairs behind.
        Assert.All(pizza.pizzaRossa.ingredientiSullaPizza, Assert.Null);
        Assert.Empty(pizza.listaCoppieToccoIngredienti);

        foreach (IngredientePizza.TipoIngredientePizza tipo in pizza.ingredientiMemory)
            Porta(1, pizza, tipo, pizza.pizzaRossa);
        // With every ordered ingredient on it, red's pizza is full and its bell alert shows.
        Assert.True(pizza.pizzaRossa.IsPizzaPiena());
        Assert.True(pizza.pizzaRossa.allertaCampanello.gameObject.activeSelf);

        Vector3 campanello = pizza.pizzaRossa.campanello.position;
        Dito(1, campanello.x, campanello.y);
        Alza(1);
        Engine.Run(1.5f);
        Assert.Equal((1, 0), (pizza.punteggioRosso, pizza.punteggioBlu));
        Assert.True(pizza.vinto);
        Engine.Run(1);
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AWrongIngredientLowersTheMatchAndTheCloserPizzaScoresForBlue()
    {
        ControllerPizza pizza = Gioca<ControllerPizza>();
        Engine.Run(pizza.tempoOrdinazione);
        IngredientePizza.TipoIngredientePizza[] ordine = pizza.ingredientiMemory.ToArray();

        // Red's pizza gets an unordered type in place of ordine[0], plus the rest of the order.
        // Blue's pizza gets the exact order.
        Porta(1, pizza, NonOrdinato(pizza), pizza.pizzaRossa);
        foreach (IngredientePizza.TipoIngredientePizza tipo in ordine.Skip(1))
            Porta(1, pizza, tipo, pizza.pizzaRossa);
        foreach (IngredientePizza.TipoIngredientePizza tipo in ordine)
            Porta(2, pizza, tipo, pizza.pizzaBlu);
        // The swap costs red two in CalcolaCorrettezza, Length - 2, while blue's pizza matches the
        // full Length.
        Assert.Equal(ordine.Length - 2, pizza.pizzaRossa.CalcolaCorrettezza(ordine));
        Assert.Equal(ordine.Length, pizza.pizzaBlu.CalcolaCorrettezza(ordine));

        Vector3 campanello = pizza.pizzaBlu.campanello.position;
        Dito(2, campanello.x, campanello.y);
        Alza(2);
        Engine.Run(1.5f);
        Assert.Equal((0, 1), (pizza.punteggioRosso, pizza.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);

        // The next round: the pizzas come back empty with a new order.
        Engine.Run(1 + 2 * pizza.tempoOrdinazione + 0.2f);
        Assert.All(pizza.pizzaRossa.ingredientiSullaPizza.Concat(pizza.pizzaBlu.ingredientiSullaPizza), Assert.Null);
        Assert.Equal(0, pizza.pizzaRossa.transform.position.x, 2);
        Assert.True(pizza.foglioOrdinazione.gameObject.activeSelf);
    }

    [Fact]
    public void AgainstTheCpuAFingerOnBluesHalfDoesNothingAndTheCpuBuildsItsPizzaAndRings()
    {
        ControllerPizza pizza = Gioca<ControllerPizza>(Difficolta.Hard);
        Assert.True(pizza.CPU);
        // In a CPU game toccoCPU is active in the hierarchy.
        Assert.True(pizza.toccoCPU.gameObject.activeInHierarchy);
        Engine.Run(pizza.tempoOrdinazione);

        Vector3 campanello = pizza.pizzaBlu.campanello.position;
        // Finger 2 pressing blue's bell scores nothing for either side.
        Dito(2, campanello.x, campanello.y);
        Alza(2);
        Assert.Equal((0, 0), (pizza.punteggioRosso, pizza.punteggioBlu));

        // Runs in 0.1 s steps, ten seconds at most, until blue scores.
        for (int i = 0; i < 100 && pizza.punteggioBlu == 0; i++)
            Engine.Run(0.1f);
        Assert.Equal((0, 1), (pizza.punteggioRosso, pizza.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
        Assert.Equal(pizza.ingredientiMemory.Length, pizza.pizzaBlu.CalcolaCorrettezza(pizza.ingredientiMemory));
        Assert.All(pizza.pizzaRossa.ingredientiSullaPizza, Assert.Null);
    }
}
