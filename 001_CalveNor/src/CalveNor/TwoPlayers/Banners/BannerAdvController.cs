namespace CalveNor.TwoPlayers.Banners
{
	/// <summary>
	/// The banner ads; the app shows interstitials only, through AdManager.
	/// </summary>
	public class BannerAdvController
	{
	}
}
