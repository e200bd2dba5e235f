// Stand-in for the Ixvotia error report package: the errors the code reports, written to the log when asked.
using UnityEngine;

public static class IxvotiaException
{
    public class ErrorInfo
    {
        public string origine;
        public string messaggio;

        public ErrorInfo(string origine, string messaggio)
        {
            this.origine = origine;
            this.messaggio = messaggio;
        }
    }

    public static void AggiungiException(ErrorInfo errore, bool scriviNelLog)
    {
        if (scriviNelLog)
            Debug.Log(errore.origine + ": " + errore.messaggio);
    }
}
