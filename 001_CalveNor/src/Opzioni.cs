using System;

/// <summary>
/// A group of the user's options, which OpzioniManager applies and saves.
/// </summary>
[Serializable]
public class Opzioni
{
}
