/// <summary>
/// The red player's hook, as the fish it lures know it.
/// </summary>
public class GiocatoreRosso : GiocatorePesca
{
}
