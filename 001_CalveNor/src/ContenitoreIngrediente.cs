using UnityEngine;

public class ContenitoreIngrediente : MonoBehaviour
{
    public PoolSystem poolIngredienti;

    /// <summary>
    /// Always returns null; the touch and pizza controller are not used.
    /// </summary>
    public IngredientePizza CreaIngrediente(Tocco tocco, ControllerPizza controller)
    {
        
        return null;
    }
}
