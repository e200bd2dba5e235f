/*
 * Describes one in-app product: its id, its Unity Purchasing type, a prezzo string and a
 * UnityEvent run when the purchase completes.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class ProdottoIAP
{
	public string idProdotto;

	public ProductType tipo;

	[Tooltip("Identificativo nel markeplace Google Play")]
	public string prezzo;

	[Tooltip("Eseguito al completamento dell'acquisto")]
	public UnityEngine.Events.UnityEvent callbackSuccesso;
}
