/// <summary>
/// State shared by the pieces of a game: whether it is paused (as while a broken sword is cleared).
/// </summary>
public static class SharedReferences
{
	public static bool in_pausa;
}
