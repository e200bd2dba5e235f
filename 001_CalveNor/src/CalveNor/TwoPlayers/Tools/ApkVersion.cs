using UnityEngine;

namespace CalveNor.TwoPlayers.Tools
{
	/// <summary>
	/// The version of the installed app, as the assembly carries it.
	/// </summary>
	public static class ApkVersion
	{
		public static string GetCurrent()
		{
			return typeof(ApkVersion).Assembly.GetName().Version.ToString();
		}
	}
}
