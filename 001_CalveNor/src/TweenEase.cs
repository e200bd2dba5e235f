/// <summary>
/// The shapes a tween of the penguins' game can follow from its start to its end.
/// </summary>
public enum TweenEase
{
	OutQuad
}
