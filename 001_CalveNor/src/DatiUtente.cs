using System;

/// <summary>
/// The user's data in a level: the level reached, from 0, which picks the pattern of targets that
/// archery sets up.
/// </summary>
[Serializable]
public class DatiUtente
{
    public int livelloAttuale;
}
