/// <summary>
/// What a player's finger does this frame, as a bow reads it from ControllerArchery: nothing, goes
/// down (PRESS), is held (KEEP) or is lifted (RELEASE).
/// </summary>
public enum ControllerStateArchery
{
    NESSUNO,
    PRESS,
    KEEP,
    RELEASE
}
