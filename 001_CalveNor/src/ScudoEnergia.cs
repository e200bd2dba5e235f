using UnityEngine;

/// <summary>A player's energy shield on their canvas: down when a level sets it up, up when raised.</summary>
public class ScudoEnergia : MonoBehaviour
{
	public GameObject scudo;

	[ReadOnly]
	public bool alzato;

	public void Inizializza()
	{
		this.alzato = false;
		this.scudo.SetActive(false);
	}

	public void ShieldUp()
	{
		this.alzato = true;
		this.scudo.SetActive(true);
	}
}
