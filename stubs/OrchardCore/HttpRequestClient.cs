// Stand-in for Orchard Core: the HTTP client the modules' services call web APIs with. Bodies go
// out as JSON (property names as written) or as form fields; the reply body is read into T
// whatever the HTTP status, so callers read the error fields themselves.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace OrchardCore.Workflows
{
    public class HttpRequestClient
    {
        private readonly HttpClient _client;

        public HttpRequestClient(HttpClient client)
        {
            _client = client;
        }

        public Task<T> SendPostRequestAsync<T>(string url, object data)
        {
            return SendPostRequestAsync<T>(url, data, null, "application/json");
        }

        public Task<T> SendPostRequestAsync<T>(string url, object data, KeyValuePair<string, string>? header, string contentType)
        {
            HttpContent content = contentType == "application/x-www-form-urlencoded"
                ? new FormUrlEncodedContent(data.GetType().GetProperties().Select(x => KeyValuePair.Create(x.Name, x.GetValue(data)?.ToString())))
                : new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, contentType);
            return SendAsync<T>(new HttpRequestMessage(HttpMethod.Post, url) { Content = content }, header);
        }

        public Task<T> SendGetRequestAsync<T>(string url, KeyValuePair<string, string>? header)
        {
            return SendAsync<T>(new HttpRequestMessage(HttpMethod.Get, url), header);
        }

        private async Task<T> SendAsync<T>(HttpRequestMessage request, KeyValuePair<string, string>? header)
        {
            if (header != null)
            {
                request.Headers.TryAddWithoutValidation(header.Value.Key, header.Value.Value);
            }

            using var response = await _client.SendAsync(request);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
