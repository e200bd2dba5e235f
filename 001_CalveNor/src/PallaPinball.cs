using UnityEngine;

public class PallaPinball : MonoBehaviour
{
	public ControllerPinball controllerLivello;

	private Transform myTransform;

	private void Start()
	{
		this.myTransform = base.transform;
	}
}
