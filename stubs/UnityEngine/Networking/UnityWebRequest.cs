// Stand-in for UnityEngine.Networking: web requests done for real through .NET's HttpClient; the answer is handed
// back on the main thread at the start of a frame, as the engine does.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        internal void Done() => Finish();
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        readonly HttpMethod method;
        readonly HttpContent content;

        UnityWebRequest(string url, HttpMethod method, HttpContent content)
        {
            this.url = url;
            this.method = method;
            this.content = content;
        }

        public string url { get; }
        /// <summary>Seconds before the request is abandoned; 0 waits for ever.</summary>
        public int timeout { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone => result != Result.InProgress;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, HttpMethod.Get, null);

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, HttpMethod.Post, formData.Content());

        /// <summary>
        /// This stub sends the request again on every call, where Unity throws an
        /// InvalidOperationException when a request that has already been sent is sent again.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation { webRequest = this };
            var cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task<HttpResponseMessage> sent;
            try
            {
                sent = client.SendAsync(new HttpRequestMessage(method, url) { Content = content }, cancel.Token);
            }
            catch (Exception e)
            {
                // An empty or malformed address: the request ends with an error, as the engine's does.
                sent = Task.FromException<HttpResponseMessage>(e);
            }
            sent.ContinueWith(async task =>
            {
                Result esito;
                string testo = null, errore = null;
                long codice = 0;
                if (task.IsCanceled) { esito = Result.ConnectionError; errore = "Request timeout"; }
                else if (task.IsFaulted) { esito = Result.ConnectionError; errore = task.Exception.GetBaseException().Message; }
                else
                {
                    HttpResponseMessage risposta = task.Result;
                    codice = (long)risposta.StatusCode;
                    testo = await risposta.Content.ReadAsStringAsync();
                    esito = risposta.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                    if (esito != Result.Success) errore = "HTTP/1.1 " + codice + " " + risposta.ReasonPhrase;
                }
                Engine.RunOnMainThread(() =>
                {
                    result = esito;
                    error = errore;
                    responseCode = codice;
                    downloadHandler.text = testo;
                    operation.Done();
                });
            });
            return operation;
        }

        /// <summary>
        /// Does nothing in this stub, where Unity's Dispose frees the resources the request holds.
        /// </summary>
        public void Dispose() { }
    }
}
