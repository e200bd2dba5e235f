/// <summary>
/// The currencies of the money grab's coins; the value is also the index of each currency's
/// counter.
/// </summary>
public enum Nazioni
{
	USA,
	EURO
}
