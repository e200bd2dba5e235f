namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The popup shown before the tracking-transparency request; its PlayerPrefs keys record the
	/// remove-ads product the user bought.
	/// </summary>
	public static class AppTransparencyPopupPreWhooshPresenter
	{
		public const string PREF_CUSTOM_PERS_PURCHASED_SKU = "CustomPersPurchasedSku";
		public const string PREF_CUSTOM_PERS_PRODUCT_ONT_TIME_BUY = "CustomPersProductOneTimeBuy";
	}
}
