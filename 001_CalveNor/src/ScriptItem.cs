using UnityEngine;

/// <summary>
/// The script an item of a pool carries, for the callers that take the item by its script
/// (PoolSystem.GeneraScriptDaPool).
/// </summary>
public class ScriptItem : MonoBehaviour
{
}
