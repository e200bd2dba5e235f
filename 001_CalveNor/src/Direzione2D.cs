using UnityEngine;

/// <summary>
/// One step on a grid: the offset a piece moves by, repeated along a line by the long-range pieces.
/// </summary>
public class Direzione2D
{
	public Vector2Int direzione;

	public Direzione2D(int x, int y)
	{
		direzione = new Vector2Int(x, y);
	}
}
