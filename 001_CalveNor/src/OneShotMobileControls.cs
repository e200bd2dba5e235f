/// <summary>
/// The phone's one-shot feedbacks: the kinds of vibration a piece of a game can ask for.
/// </summary>
public static class OneShotMobileControls
{
	public enum Vibre
	{
		Splash
	}
}
