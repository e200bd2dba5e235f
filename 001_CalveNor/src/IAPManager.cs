using System; using System.Collections; using System.ComponentModel; using UnityEngine; using UnityEngine.Events; using UnityEngine.Purchasing;  using System.Collections.Generic;
public partial class IAPManager : Singleton<IAPManager>, IStoreListener
{
	public static IStoreController controllerStore;
	public static IExtensionProvider controllerProvider;
	[Header("Impostazioni Base")] public float delayInizializzazione = 2.5f;
	[Header("Lista Prodotti"), Reordable] public ProdottoIAP[] listaProdotti;

	[ButtonInspector, SerializeField] private bool inspector_bottone_39;

	private Action callbackSuccessoAddizionale;
	private Action callbackFallimento;

	private void AggiungiProdottoAllaLista() => ArrayManager.Aggiungi<ProdottoIAP>(ref listaProdotti, new ProdottoIAP());

	private IEnumerator Start()
	{
		if (listaProdotti == null || listaProdotti.Length == 0) ArrayManager.Svuota<ProdottoIAP>(out listaProdotti);
		yield return new WaitForSeconds(delayInizializzazione);
		InizializzaIAP();
	}

	public void InizializzaIAP()
	{
		if (IsInitialized()) return;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		for (int i = 0; i < listaProdotti.Length; i++) builder.AddProduct(listaProdotti[i].idProdotto, listaProdotti[i].tipo);
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized() { return controllerStore != null && controllerProvider != null; }

	// Funzione di acquisto con callback parametrici opzionali
	public void Acquista(string idProdotto, Action callbackSuccessoAddizionale = null, Action callbackFallimento = null)
	{
		// Callback da eseguire *dopo* eventuale successo
		this.callbackSuccessoAddizionale = callbackSuccessoAddizionale;
		this.callbackFallimento = callbackFallimento;

		if (!IsInitialized()) { Failure(idProdotto, "Non inizializzato"); return; }
		Product prodotto = controllerStore.products.WithID(idProdotto);

		if (prodotto != null && prodotto.availableToPurchase) {
#if UNITY_EDITOR
{
              ProdottoIAP p = PrendiProdotto(idProdotto);
              if (p.listaRewards != null) foreach (var r in p.listaRewards) {
                  if (r.tipo == Ricompensa.TipoRicompensa.rimozioneAds) { var gestore = FindObjectOfType<Ads.GestoreAds>(); if (gestore != null) gestore.RimuoviAds(); break; }
              }
              Success(prodotto);
          }
#else
            controllerStore.InitiatePurchase(prodotto); Logs.Print("Acquisto richiesto: " + prodotto.definition.id, GravitaLogs.Alta, "purchase");
#endif
		 }
        else
        { Failure(idProdotto, "Non disponibile al momento"); }
        
    }

    public void RestorePurchases()
	{
		if (!IsInitialized()) { Debug.LogError("ERRORE RESTORE: Non inizializzato."); return; }
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) controllerProvider.GetExtension<IAppleExtensions>().RestoreTransactions(delegate (bool result) { if (result) Debug.Log("Restore IAP riuscito."); else Debug.LogWarning("Restore IAP non completato."); });
		else { Debug.LogWarning("Restore IAP manuale non supportato su questa piattaforma"); }
	}

	public string GetPrice(string idProdotto)
	{
		if (!IsInitialized()) return "#INIT_ERROR";
		Product p = controllerStore.products.WithID(idProdotto);
		return (p != null && p.availableToPurchase) ? p.metadata.localizedPriceString : "#ERROR";
	}

	public ProdottoIAP PrendiProdotto(string idProdotto) { ProdottoIAP prodotto = Array.Find(listaProdotti, x => x.idProdotto.Trim().ToLower() == idProdotto.Trim().ToLower()); return prodotto; }

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnInitialized(IStoreController _controllerStore, IExtensionProvider _controllerEstensioni) { controllerStore = _controllerStore; controllerProvider = _controllerEstensioni; Debug.Log("IAP Inizializzato!"); }
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnInitializeFailed(InitializationFailureReason errore) { }
	[EditorBrowsable(EditorBrowsableState.Never)]
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs acquisto) { Success(acquisto.purchasedProduct); return PurchaseProcessingResult.Complete; }


	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnPurchaseFailed(Product prodotto, PurchaseFailureReason errore) { Failure(prodotto.definition.id, errore.ToString()); }
}
