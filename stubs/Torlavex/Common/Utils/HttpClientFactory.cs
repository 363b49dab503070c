// Stand-in for the maker's library (Torlavex.Common.Utils): hands out one shared, working HttpClient.
using System.Net.Http;

namespace Torlavex.Common.Utils
{
    public class HttpClientFactory
    {
        public static HttpClientFactory Instance { get; } = new HttpClientFactory();

        private readonly HttpClient _client = new HttpClient();

        public HttpClient Get() => _client;
    }
}
