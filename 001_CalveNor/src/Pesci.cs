/// <summary>
/// The kinds of fish on the penguins' ice: a sardine is taken in the beak and eaten; a cassoscala is
/// not taken, and one that comes on very fast knocks over a penguin sliding into it.
/// </summary>
public enum Pesci
{
	Sardina,
	Cassoscala
}
