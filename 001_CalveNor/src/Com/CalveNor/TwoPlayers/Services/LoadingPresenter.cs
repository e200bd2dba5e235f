namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The loading screen shown while the app starts; the menu hides it once it is ready.
	/// </summary>
	public class LoadingPresenter
	{
		public static LoadingPresenter Instance { get; } = new LoadingPresenter();

		public bool IsLoadingScreenEnabled { get; private set; } = true;

		public void DisableLoadingScreen()
		{
			IsLoadingScreenEnabled = false;
		}
	}
}
