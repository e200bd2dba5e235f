using UnityEngine;

/// <summary>
/// Asset holding free-form notes edited in a large text area.
/// </summary>
[CreateAssetMenu]
public class ListaTODO : ScriptableObject
{
	[TextArea(10, 50)]
	public string TODO;
}
