/// <summary>
/// The sushi game's malus plate: the pieces come from prefabSushiMalus, and each new plate lights
/// up the sekigami.
/// </summary>
public class ControllerMalus : ControllerSushi
{
	public SekigamiController sekigamiController;
}
