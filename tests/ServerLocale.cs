using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// A web server on this machine's loopback address for the tests: it answers every path with the
/// text set for it (or "ok"), after the delay set, and keeps the requests it got.
/// </summary>
public sealed class ServerLocale : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly ConcurrentQueue<(string path, string body)> richieste = new ConcurrentQueue<(string, string)>();
    public readonly ConcurrentDictionary<string, string> risposte = new ConcurrentDictionary<string, string>();
    public TimeSpan ritardo = TimeSpan.Zero;

    public ServerLocale()
    {
        Indirizzo = "http://127.0.0.1:" + PortaLibera() + "/";
        listener.Prefixes.Add(Indirizzo);
        listener.Start();
        Task.Run(Servi);
    }

    public string Indirizzo { get; }

    public static int PortaLibera()
    {
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int porta = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return porta;
    }

    async Task Servi()
    {
        while (listener.IsListening)
        {
            HttpListenerContext contesto;
            try { contesto = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(async () =>
            {
                string corpo = new StreamReader(contesto.Request.InputStream).ReadToEnd();
                richieste.Enqueue((contesto.Request.Url.AbsolutePath, corpo));
                await Task.Delay(ritardo);
                byte[] risposta = Encoding.UTF8.GetBytes(risposte.TryGetValue(contesto.Request.Url.AbsolutePath, out string testo) ? testo : "ok");
                try { await contesto.Response.OutputStream.WriteAsync(risposta); contesto.Response.Close(); }
                catch (Exception) { }
            });
        }
    }

    /// <summary>Runs frames until the condition holds or the seconds pass, so that answers on other threads arrive.</summary>
    public static void Attendi(Func<bool> condizione, float secondi = 5)
    {
        var fine = DateTime.Now.AddSeconds(secondi);
        while (!condizione() && DateTime.Now < fine)
        {
            UnityEngine.Engine.Step();
            Thread.Sleep(5);
        }
    }

    public void Dispose() => listener.Close();
}
