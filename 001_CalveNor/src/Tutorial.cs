/// <summary>
/// A level's tutorial: while its step in play listens to the bow (ascoltaArco), the bow shows its
/// aim as in the game.
/// </summary>
public class Tutorial : Singleton<Tutorial>
{
    public bool ascoltaArco;

    public bool StepsAscoltaArco()
    {
        return ascoltaArco;
    }
}
