using CalveNor.TwoPlayers.Models;
using CalveNor.TwoPlayers.Shared;
using UnityEngine;

namespace CalveNor.TwoPlayers.Singleton
{
	/// <summary>
	/// The app's object in the boot scene: it starts Firebase and then, on the main thread, the
	/// remote config; it records the version installed on the first launch, and runs the models'
	/// coroutines.
	/// </summary>
	public class AppController : Singleton<AppController>
	{
		private void Start()
		{
			if (PlayerPrefs.GetInt("accensioni", 0) <= 1 && string.IsNullOrEmpty(PlayerPrefs.GetString("firstAppVersion", "")))
				User.instance.AppInstalled();
			ThreadUtil.Initialize();
			FirebaseWrapper.instance.Initialize(() => ThreadUtil.RunOnMainThread(RemoteConfigModel.instance.Initialize));
		}
	}
}
