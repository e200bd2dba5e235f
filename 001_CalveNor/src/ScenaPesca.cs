using UnityEngine;

/// <summary>
/// The fishing round in play: the kind of fish it asks for, which the CPU's rod goes after. Fish
/// come only while a round is set.
/// </summary>
public class ScenaPesca : MonoBehaviour
{
	public InfoObject tipoInformazioneDaIndovinare;
}
