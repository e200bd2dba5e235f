using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class IAPManager
{
	/// <summary>
	/// The remove-ads products a purchase can have saved, as the SKU kept in PlayerPrefs.
	/// </summary>
	public const int IAP_SKU_INAPP_OLD_SUB = 1;
	public const int IAP_SKU_INAPP_NEW_SUB = 2;

	public bool initializationComplete => IsInitialized();

	/// <summary>
	/// The store's products that can be bought.
	/// </summary>
	public IEnumerable<Product> prodottiConProdottoValido => controllerStore == null ? Enumerable.Empty<Product>() : controllerStore.products.all.Where(p => p.availableToPurchase);

	/// <summary>
	/// A purchase went through: the product's own callback runs, then the one given to Acquista.
	/// </summary>
	private void Success(Product prodotto)
	{
		Logs.Print("Acquisto riuscito: " + prodotto.definition.id, GravitaLogs.Alta, "purchase");
		PrendiProdotto(prodotto.definition.id)?.callbackSuccesso?.Invoke();
		callbackSuccessoAddizionale?.Invoke();
		callbackSuccessoAddizionale = null;
		callbackFallimento = null;
	}

	private void Failure(string idProdotto, string motivo)
	{
		Debug.LogWarning("Acquisto di " + idProdotto + " non riuscito: " + motivo);
		callbackFallimento?.Invoke();
		callbackSuccessoAddizionale = null;
		callbackFallimento = null;
	}
}
