/// <summary>
/// Conditions that EnableIf can name without a member of the component.
/// </summary>
public enum EnableIfConditions
{
	IsEditMode
}
