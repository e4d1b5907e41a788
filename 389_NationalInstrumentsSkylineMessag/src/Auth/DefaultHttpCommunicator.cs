/*
 * Sends HTTP requests through one static HttpClient shared by every instance, passing each request
 * and cancellation token straight through.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    internal class DefaultHttpCommunicator : IHttpCommunicator
    {
        private static HttpClient _httpClient = new HttpClient(new HttpClientHandler());

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage requestMessage, CancellationToken cancellationToken)
        {
            return _httpClient.SendAsync(requestMessage, cancellationToken);
        }
    }
}
