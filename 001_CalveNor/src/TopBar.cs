/*
 * Switches a top bar among three children, found by position: a logo, a remove-ads offer and a
 * thank-you. adsRemoved starts true when the stored Ads preference is 0; otherwise only the
 * thank-you shows.
 */
using UnityEngine;

public class TopBar : MonoBehaviour
{
	private bool adsRemoved;

	private Transform logoChild;

	private Transform removeAdsChild;

	private Transform thankYouChild;

	/// <summary>
	/// Set when a game closes, so that the bar collects the resources the game left behind.
	/// </summary>
	public bool shouldForceCollect;

	public void Awake()
	{
		// The bar needs at least three children, or GetChild throws.
		this.logoChild = base.transform.GetChild(0);
		this.removeAdsChild = base.transform.GetChild(1);
		this.thankYouChild = base.transform.GetChild(2);
		this.adsRemoved = global::UnityEngine.PlayerPrefs.GetInt("Ads", 0) == 0;
		if (!this.adsRemoved)
		{
			this.logoChild.gameObject.SetActive(false);
			this.removeAdsChild.gameObject.SetActive(false);
			this.thankYouChild.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Toggles the bar. With the flag set it shows only the offer and clears the flag; otherwise it
	/// shows only the logo and sets the flag.
	/// </summary>
	public void ShowBuyNoAds()
	{
		if (this.adsRemoved)
		{
			this.logoChild.gameObject.SetActive(false);
			this.removeAdsChild.gameObject.SetActive(true);
			this.thankYouChild.gameObject.SetActive(false);
			this.adsRemoved = false;
			return;
		}
		this.logoChild.gameObject.SetActive(true);
		this.removeAdsChild.gameObject.SetActive(false);
		this.thankYouChild.gameObject.SetActive(false);
		this.adsRemoved = true;
	}

	/// <summary>
	/// Leaves the bar as Awake does when the preference is not 0.
	/// </summary>
	public void RemoveAds()
	{
		this.logoChild.gameObject.SetActive(false);
		this.removeAdsChild.gameObject.SetActive(false);
		this.thankYouChild.gameObject.SetActive(true);
		this.adsRemoved = false;
	}
}
