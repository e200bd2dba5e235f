/// <summary>
/// The blue player's hook, as the fish it lures know it.
/// </summary>
public class GiocatoreBlu : GiocatorePesca
{
}
