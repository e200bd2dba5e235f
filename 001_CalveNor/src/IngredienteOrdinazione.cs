using UnityEngine;

/// <summary>
/// One slot on the order sheet. It shows the sprite for a requested ingredient type.
/// </summary>
public class IngredienteOrdinazione : MonoBehaviour
{
	public void PosizionaIngrediente(IngredientePizza.TipoIngredientePizza ingrediente)
	{
	}

	public Sprite[] listaSprite;

	public SpriteRenderer sprite;
}
