using UnityEngine;

/// <summary>
/// The on-screen box of the virtual controls; mostraFreccette shows or hides its arrows.
/// </summary>
public class VirtualBox : Singleton<VirtualBox>
{
	public bool mostraFreccette;
}
