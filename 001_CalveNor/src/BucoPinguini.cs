using System.Collections;
using UnityEngine;

/// <summary>
/// A fishing hole in the penguins' ice: a while after the hole starts its fish comes out on the ice
/// beside it, each time the hole is started again, as long as autoVita holds.
/// </summary>
public class BucoPinguini : MonoBehaviour
{
	public PescePinguni pesce;
	[Tooltip( "Secondi prima che esca il pesce" )]
	public float attesa = 1f;
	[Tooltip( "Il buco rimanda fuori il suo pesce da solo" )]
	public bool autoVita = true;

	public void Start()
	{
		if ( autoVita )
		{
			StopAllCoroutines();
			StartCoroutine( FaiUscireCoroutine() );
		}
	}

	IEnumerator FaiUscireCoroutine()
	{
		yield return new WaitForSeconds( attesa );
		pesce.Esci();
	}
}
