using UnityEngine;

/// <summary>
/// Shows the field in the inspector without letting it be edited: its value is filled at run time.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute
{
}
