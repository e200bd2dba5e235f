/// <summary>
/// The tags the games give their objects.
/// </summary>
public static class Etichette
{
    public const string BERSAGLIO_ARCHERY = "BersaglioArchery";

    /// <summary>
    /// The ids of the disco dance's pools of notes, each followed by its speaker's direction.
    /// </summary>
    public const string POOL_NOTE_ROSSE = "NoteRosse";
    public const string POOL_NOTE_BLU = "NoteBlu";
}
