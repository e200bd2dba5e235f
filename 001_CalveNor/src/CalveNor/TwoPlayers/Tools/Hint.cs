using UnityEngine;

namespace CalveNor.TwoPlayers.Tools.SetHacker
{
	/// <summary>
	/// Hints shown one at a time over a screen; currentHintIndex is the one shown.
	/// </summary>
	public class Hint : MonoBehaviour
	{
		public string[] hintStrings;
		public int currentHintIndex;
	}
}
