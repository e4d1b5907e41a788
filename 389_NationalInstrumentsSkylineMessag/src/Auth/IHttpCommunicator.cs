using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Sends the HTTP requests of <see cref="UserServicesClient"/>.
    /// </summary>
    internal interface IHttpCommunicator
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage requestMessage, CancellationToken cancellationToken = default);
    }
}
