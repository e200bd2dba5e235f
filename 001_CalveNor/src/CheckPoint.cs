using UnityEngine;

/// <summary>
/// A checkpoint of the car track. The checkpoints take their numbers in turn from the controller
/// as they start, so the track's order is the order of the scene; a car counts them only in that
/// order.
/// </summary>
public class CheckPoint : MonoBehaviour
{
	[ReadOnly]
	public int numeroCheckPoint;

	private void Start()
	{
		this.numeroCheckPoint = Object.FindObjectOfType<ControllerMacchinine>().PrendiNumeroCheckPoint();
	}
}
