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

	/// <summary>
	/// Moves the transform to the local point in that time, as DOLocalMove; a coroutine that yields
	/// what it returns waits for the move to end.
	/// </summary>
	public static UnityEngine.CustomYieldInstruction DOLocalMoveAndWait(this UnityEngine.Transform transform, UnityEngine.Vector3 destinazione, float durata)
	{
		DG.Tweening.Tween movimento = DG.Tweening.ShortcutExtensions.DOLocalMove(transform, destinazione, durata);
		return new UnityEngine.WaitWhile(movimento.IsPlaying);
	}
}
