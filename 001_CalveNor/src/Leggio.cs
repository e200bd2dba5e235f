using UnityEngine;

/// <summary>A player's lectern, whose animator strikes the player's poses.</summary>
public class Leggio : MonoBehaviour
{
	public Animator animator;
}
