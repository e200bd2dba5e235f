using UnityEngine;

/// <summary>
/// The CPU's side of the penguins' game is their level's controller, which keeps what the CPU failed
/// at and puts the ice back in order; none outside that game.
/// </summary>
public static class ControllerCPU
{
	public static ControllerPinguini Istanza => Object.FindObjectOfType<ControllerPinguini>();
}
