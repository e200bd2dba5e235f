/// <summary>
/// The CPU's difficulty. Normal, Medium and Default are the names the files give to the middle one.
/// </summary>
public enum Difficolta
{
	Easy,
	Normal,
	Hard,
	Medium = Normal,
	Default = Normal
}
