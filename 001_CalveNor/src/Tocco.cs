/// <summary>
/// A touch on the screen, from press to release, as the pieces of the games receive it.
/// </summary>
public class Tocco
{
}
