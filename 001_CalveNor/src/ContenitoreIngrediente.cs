using UnityEngine;

public class ContenitoreIngrediente : MonoBehaviour
{
    public PoolSystem poolIngredienti;

    /// <summary>
    /// An ingredient of this container's kind from its pool, under the touch and held by it; null
    /// when the pool has none to give.
    /// </summary>
    public IngredientePizza CreaIngrediente(Tocco tocco, ControllerPizza controller)
    {
        GameObject oggetto = poolIngredienti.Istanzia(tocco.posizioneInWorld, Vector3.zero);
        if (oggetto == null)
            return null;
        IngredientePizza ingrediente = oggetto.GetComponent<IngredientePizza>();
        ingrediente.AssegnaTocco(tocco, controller);
        return ingrediente;
    }
}
