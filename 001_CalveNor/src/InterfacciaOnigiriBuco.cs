/// <summary>
/// An onigiri piece with a hole: the chopsticks that eat it play the onigiri sounds.
/// </summary>
public class InterfacciaOnigiriBuco : SushiFacile
{
}
