/// <summary>
/// An onigiri piece: the chopsticks that eat it play the onigiri sounds.
/// </summary>
public class InterfacciaOnigiriController : SushiFacile
{
}
