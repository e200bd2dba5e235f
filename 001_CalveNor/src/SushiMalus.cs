/// <summary>
/// A piece of the malus plate (ControllerMalus), laid with the malus material and no animation.
/// </summary>
public class SushiMalus : SushiFacile
{
}
