using UnityEngine;

namespace CalveNor.TwoPlayers.Blockchain
{
	public enum ConnectionStatus
	{
		Disconnected,
		Authenticated
	}

	/// <summary>
	/// The app's connection: the device is online or it is not; there is no account to sign in.
	/// </summary>
	public static class NetworkController
	{
		public static ConnectionStatus connectionStatus => Application.internetReachability == NetworkReachability.NotReachable ? ConnectionStatus.Disconnected : ConnectionStatus.Authenticated;
	}
}
