using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Quanelio.Repository
{
    /// <summary>
    /// JSON over HTTP for the data logic classes. A failed status throws HttpRequestException, and
    /// a body of null gives null.
    /// </summary>
    public class GenericRepository
    {
        /// <summary>
        /// One HttpClient per repository, and each data logic class creates its own repository.
        /// </summary>
        readonly HttpClient _client = new HttpClient();

        public async Task<T> GetAsync<T>(string uri, string authToken = "")
        {
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            if (!string.IsNullOrEmpty(authToken))
                request.Headers.TryAddWithoutValidation("Authorization", authToken);
            return await SendAsync<T>(request);
        }

        public Task<T> PostAsync<T>(string uri, T data) => SendAsync<T>(WithBody(HttpMethod.Post, uri, data));

        public Task<T> PutAsync<T>(string uri, T data) => SendAsync<T>(WithBody(HttpMethod.Put, uri, data));

        static HttpRequestMessage WithBody<T>(HttpMethod method, string uri, T data) => new HttpRequestMessage(method, uri)
        {
            Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json")
        };

        async Task<T> SendAsync<T>(HttpRequestMessage request)
        {
            using (var response = await _client.SendAsync(request))
            {
                // Throws before the body is read, so an error body is never deserialized.
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
