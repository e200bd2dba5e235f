/*
 * Deactivates its GameObject at Start when running on the platform chosen in disattivaSe.
 */
using UnityEngine;

public class DisattivaSePlatform : MonoBehaviour 
{
	public RuntimePlatform disattivaSe;

	private void Start() 
	{
		if (Application.platform == disattivaSe)
			gameObject.SetActive(false);
	}
}
