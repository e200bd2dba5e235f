using UnityEngine;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Reads whether the remove-ads product was bought, and which one, from what the purchase saved.
	/// </summary>
	public static class RemoveAdsManagerUtils
	{
		public static (bool acquistato, int sku) GetRemoveAdsPurchaseStatus()
		{
			int sku = PlayerPrefs.GetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU, 0);
			return (sku != 0, sku);
		}
	}
}
