using UnityEngine;

/// <summary>
/// The parts of a piece (a robot, a chameleon, a pizza) that take its colour. The pieces only
/// hold it; none of them calls a member of it yet.
/// </summary>
public class PartiDaColorare : MonoBehaviour
{
}
