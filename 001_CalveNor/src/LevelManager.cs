/// <summary>
/// The scenes' manager as the penguins call it: the scene in play is loaded again by the Controller.
/// </summary>
public class LevelManager
{
	public static readonly LevelManager Instance = new LevelManager();

	public void ReloadCurrentScene() => Controller.Instance.ResettaScenaAttiva();
}
