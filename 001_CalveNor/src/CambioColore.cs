using UnityEngine;

/// <summary>
/// The colour of its object's graphics (its sprite, text, UI graphic or renderer), which a game
/// changes to mark a moment, as chess does on a promotion.
/// </summary>
public class CambioColore : SingletonIstanziabile<CambioColore>
{
	public static CambioColore main => Instance;

	private ElementoGrafico elementoGrafico;

	public Color colore
	{
		get => Elemento().colore;
		set => Elemento().colore = value;
	}

	private ElementoGrafico Elemento()
	{
		if (elementoGrafico == null)
		{
			elementoGrafico = new ElementoGrafico { gameObject = gameObject, componenti = new ElementoGrafico.Componenti() };
			elementoGrafico.AggiornaComponenti();
		}
		return elementoGrafico;
	}
}
