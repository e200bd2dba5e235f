using UnityEngine;

/// <summary>
/// One slot on the order sheet. It shows the sprite for a requested ingredient type.
/// </summary>
public class IngredienteOrdinazione : MonoBehaviour
{
	/// <summary>
	/// The slot shows that ingredient's sprite; Nessuno leaves it empty.
	/// </summary>
	public void PosizionaIngrediente(IngredientePizza.TipoIngredientePizza ingrediente)
	{
		bool mostra = ingrediente != IngredientePizza.TipoIngredientePizza.Nessuno;
		sprite.enabled = mostra;
		if (mostra)
			sprite.sprite = listaSprite[(int)ingrediente];
	}

	public Sprite[] listaSprite;

	public SpriteRenderer sprite;
}
