using System.Collections;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Asks the user's consent to tracking at start. There is no consent service here: the dialog is
	/// never shown, so Result says so.
	/// </summary>
	public class ObtainConsentUseCase
	{
		public ConsentResult Result { get; private set; }

		public IEnumerator Execute()
		{
			Result = new ConsentResult(false, "none");
			yield break;
		}
	}

	public class ConsentResult
	{
		private readonly bool mostrato;

		public ConsentResult(bool mostrato, string lastShowingType)
		{
			this.mostrato = mostrato;
			LastShowingType = lastShowingType;
		}

		public string LastShowingType { get; }

		public bool IsShowed() => mostrato;
	}
}
