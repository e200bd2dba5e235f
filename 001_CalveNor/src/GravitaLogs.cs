/// <summary>
/// How serious a line of the log is.
/// </summary>
public enum GravitaLogs
{
	Bassa,
	Media,
	Alta
}
