using System.Linq;
using UnityEngine;

/// <summary>
/// The deck of postcards: red's cards and blue's; a side that is neither player draws from both.
/// </summary>
public class Mazzetto : MonoBehaviour
{
	public Sprite[] cartolineRosso;

	public Sprite[] cartolineBlu;

	/// <summary>A card of that side's deck, drawn at random; none from an empty deck.</summary>
	public Sprite ottieniCartolina(Giocatore giocatore)
	{
		Sprite[] mazzo = giocatore == Giocatore.ROSSO ? this.cartolineRosso : giocatore == Giocatore.BLU ? this.cartolineBlu : this.cartolineRosso.Concat(this.cartolineBlu).ToArray();
		return mazzo.Length == 0 ? null : mazzo[Random.Range(0, mazzo.Length)];
	}
}
