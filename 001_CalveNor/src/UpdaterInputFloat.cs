using System;

/// <summary>
/// What a value tween linked to a GameObject (Tween.linkToGameObject) reports: each value, then its end.
/// </summary>
public class UpdaterInputFloat
{
	public Action<float> OnUpdate;

	public Action OnDone;
}
