// Stand-in for the Ixvotia error report package: the errors the code reports, kept in order and, when asked, written to the log.
using System.Collections.Generic;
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

    public static readonly List<ErrorInfo> errori = new List<ErrorInfo>();

    public static void AggiungiException(ErrorInfo errore, bool scriviNelLog)
    {
        errori.Add(errore);
        if (scriviNelLog)
            Debug.Log(errore.origine + ": " + errore.messaggio);
    }
}
