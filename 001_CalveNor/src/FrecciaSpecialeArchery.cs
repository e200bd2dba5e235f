/// <summary>
/// The kind of a special arrow, which stays nocked where a plain one (NESSUNA) goes back to its
/// pool; the game offers none.
/// </summary>
public enum FrecciaSpecialeArchery
{
    NESSUNA
}
