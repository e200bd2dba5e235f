/// <summary>
/// What happens only at the first load of the menus.
/// </summary>
public class firstLoadData
{
	public static firstLoadData instance { get; } = new firstLoadData();

	public bool menuTransitionCompleted;
}
