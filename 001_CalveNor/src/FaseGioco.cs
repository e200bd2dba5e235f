/// <summary>
/// The phase of a level: stopped (before it starts and once it is over) or in play, the only one in
/// which the bows of archery read the fingers.
/// </summary>
public enum FaseGioco
{
    isFermo,
    isGame
}
