using UnityEngine;

/// <summary>
/// What a piece stands for, by its id: in fishing a fish's kind, and the kind a round asks for.
/// </summary>
public class InfoObject : MonoBehaviour
{
	public int id;
}
