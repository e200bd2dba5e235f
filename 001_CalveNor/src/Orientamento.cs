/// <summary>
/// Which way a player's screen is held; held upright (Verticale), a bow's shots are mirrored
/// across it.
/// </summary>
public enum Orientamento
{
    Orizzontale,
    Verticale
}
