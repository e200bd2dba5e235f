/// <summary>
/// What the inspector does with a field while its EnableIf condition fails.
/// </summary>
public enum EventControlType
{
	Disable
}
