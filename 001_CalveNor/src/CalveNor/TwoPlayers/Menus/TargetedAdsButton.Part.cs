namespace CalveNor.TwoPlayers.Menus
{
    public partial class TargetedAdsButton
    {
        /// <summary>
        /// The button shows the saved choice at once.
        /// </summary>
        private void UpdateTargestedAdsOptionsIfNecessary()
        {
            if (AdManager.Instance != null)
                AnimateTo(AdManager.Instance.targetedAds, 0);
        }
    }
}
