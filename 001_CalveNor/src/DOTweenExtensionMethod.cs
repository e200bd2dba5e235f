public static class DOTweenExtensionMethod
{
	/// <summary>
	/// Kills the tween if there is one; a field never assigned is null.
	/// </summary>
	public static void TryKill(this DG.Tweening.Tween tween)
	{
		if (tween != null)
		{
			tween.Kill();
		}
	}
}
