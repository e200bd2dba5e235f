using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;

public static class FuzzyMatchExtensionMethod
{
	/// <summary>
	/// The product whose id matches the one given, ignoring case, spaces and the separators that
	/// stores put in ids; null when none does.
	/// </summary>
	public static Product FuzzyMatch(this IEnumerable<Product> prodotti, string idProdotto)
	{
		string cercato = Normalizza(idProdotto);
		return prodotti.FirstOrDefault(p => Normalizza(p.definition.id) == cercato);
	}

	private static string Normalizza(string id)
	{
		return new string((id ?? "").Where(char.IsLetterOrDigit).Select(char.ToLowerInvariant).ToArray());
	}
}
