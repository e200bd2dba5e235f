// Stand-in for the suggestions bot: posts a suggestion to a Discord-style webhook, whose address is read from the
// setting SUGGESTION_WEBHOOK_URL (no address, no post).
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

public static class DiscordBot
{
    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    /// <summary>Posts {"content": text, "language": code}; the task ends with the server's answer, or false when nothing was sent.</summary>
    public static async Task<bool> PostWebHook(string testo, string lingua)
    {
        string indirizzo = Environment.GetEnvironmentVariable("SUGGESTION_WEBHOOK_URL");
        if (string.IsNullOrEmpty(indirizzo))
        {
            Debug.LogWarning("No webhook address: the suggestion is not sent");
            return false;
        }
        string corpo = JsonSerializer.Serialize(new { content = testo, language = lingua });
        try
        {
            HttpResponseMessage risposta = await client.PostAsync(indirizzo, new StringContent(corpo, Encoding.UTF8, "application/json"));
            return risposta.IsSuccessStatusCode;
        }
        catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
        {
            Debug.LogWarning("Suggestion not sent: " + e.Message);
            return false;
        }
    }
}
